/*
 * Detects full rotations from the z Euler angle each fixed step, adding 1000 to Global.Score and
 * raising AngleVAll. One sequence needs z within 20 degrees of 90, then 180, then 270; the mirror
 * needs 270, 180, 90. Each stage stays armed for 120 fixed steps before lapsing.
 */
using UnityEngine;

public class AngleV : MonoBehaviour{
	int AngleNowAndOld;
	float Angle;
	float AngleOld;
	float AngleAll;
	public static bool AngleVAll = false;
	int nTime;
	int nTime2;
	int nL90;
	bool bL90;
	bool bAngle180;
	bool bAngle181;
	int nR90;
	int nR180;
	int nR270;
	bool bR90;
	bool bR180;
	bool bR270;
	void Start () {
	}
	
	void Update () {
	}
    private void FixedUpdate() {
		AngleNowAndOld++;
		// Cleared every step, so AngleVAll is true only in the fixed step where a rotation
		// completes.
		AngleVAll = false;
		if (System.Math.Abs(transform.eulerAngles.z - 90) < 20)
		{
			
			bL90 = true;
		}
        if (bL90 == true)
        {
			nL90++;
			if (nL90 > 120)
            {
				bL90 = false;
				nL90 = 0;
            }
        }
		// Example: z of 175 while bL90 is armed passes, since |175 - 180| is 5.
		if ((System.Math.Abs(transform.eulerAngles.z - 180) < 20)&&(bL90==true))
        {
			bAngle180 = true;
        }
        if (bAngle180 == true)
        {
			nTime++;
			// Lapsing the 180 stage also drops the 90 stage, so the sequence restarts from its
			// start.
			if (nTime > 120)
            {
				nTime = 0;
				bAngle180 = false;
				bL90 = false;
				nL90 = 0;
            }
        }
		
		if (bAngle180==true)
        {
			if (System.Math.Abs(transform.eulerAngles.z - 270) < 20)
			{
				nTime = 0;
				bAngle180 = false;
				bL90 = false;
				nL90 = 0;
				AngleVAll = true;
				Global.Score += 1000;
			}	
		}
		if (System.Math.Abs(transform.eulerAngles.z - 270) < 20)
        {
			bR270 = true;
        }
        if (bR270 == true)
        {
			nR270++;
			if (nR270 > 120)
            {
				bR270 = false;
				nR270 = 0;
            }
        }
		if ((System.Math.Abs(transform.eulerAngles.z - 180) < 20)&&(bR270 ==true))
        {
			bR180 = true;
		}
		if (bR180 == true)
        {
			nR180++;
			if (nR180 > 120)
            {
				nR180 = 0;
				bR180 = false;
				bR270 = false;
				nR270 = 0;
			}
		}
		if (bR180==true)
        {
			if (System.Math.Abs(transform.eulerAngles.z - 90) < 20)
			{
				nR180 = 0;
				bR180 = false;
				bR270 = false;
				nR270 = 0;
				AngleVAll = true;
				Global.Score += 1000;
			}
		}
	}
}
