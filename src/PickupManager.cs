/*
 * Scatters fuel and coin pickups along 100 segments of ground, 50 units apart, whenever SetPoint
 * is assigned; Start does this once. Each segment's coin value grows with distance and is
 * randomized around that. The value is then broken into 1000, 200 and 25 pieces, placed in a row
 * on the ground found by a downward raycast.
 */
using UnityEngine;

public class PickupManager : MonoBehaviour {

	// Use this for initialization
    private int nScore = 0;
    private int nRand = 0;
    private int nRandResult = 0;
    private int nScoreResult = 0;
    private int nScore25=0;
    private int nScore200=0;
    private int nScore1000=0;
    private int nLong1000=0;
    private int nLong200=0;
    private int nLong25=0;
    //脚边硬币数目
    private int CoinPoint=0;
    Vector3 newScale=new Vector3(2,2,2);


    /// <summary>
    /// Assigning any value stores it and rebuilds the pickups. The counters are fields, so a second
    /// build continues nScore from where the first left off.
    /// </summary>
    public int SetPoint
    {
        get
        {

            return CoinPoint;
        }
        set
        {
            CoinPoint = value;
            BuildPoint();
        }
        
    }

	void Start () {
		SetPoint = CoinPoint;
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void BuildPoint()
    {

        for (int i = 0; i < 100; i++)
        {
            nScore += 100;
            // On the first build nScore rises by 100 per segment, so nRand is 4 times (i + 1): 4
            // at i=0 and 204 at i=50, from which point it is capped to 220 below.
            nRand = nScore / 25;
            if (nRand <= 10)
            {
                // Integer Random.Range excludes the maximum, so at nRand 4 the pick is 1 to 6,
                // giving 25 to 150.
                nRandResult = Random.Range(nRand - 3, nRand + 3);
            }
            else if (nRand <= 100 && nRand > 10)
            {
                nRandResult = Random.Range(nRand - 10, nRand + 10);
            }
            else if (nRand <= 200 && nRand > 100)
            {
                nRandResult = Random.Range(nRand - 50, nRand + 50);
            }
            else if (nRand > 200)
            {
                nRand = 220;
                nRandResult = Random.Range(nRand - 100, nRand + 100);
            }
            nScoreResult = nRandResult * 25;
            // Splits the value greedily: 7500 gives 7 of 1000, the remainder of 500 gives 2 of
            // 200, and the remaining 100 gives 4 of 25.
            nScore1000 = nScoreResult / 1000;
            nScoreResult = nScoreResult % 1000;
            nScore200 = nScoreResult / 200;
            nScoreResult = nScoreResult % 200;
            nScore25 = nScoreResult / 25;
			// Casts down from y 100 for 500 units against layer 30 only; with no hit nothing is
			// placed, and fuel goes only on every third segment.
			RaycastHit2D hit=Physics2D.Raycast(new Vector2(50*i+50,100),new Vector2(0,-1),500,1<<30);
			if(hit.collider!=null&&i%3==0){//油

				GameObject oil=Instantiate(Resources.Load("oil")) as GameObject;
				oil.transform.position=hit.point+new Vector2(0,2.3f);
			}
            // Pieces sit 3 units apart, starting 3 past the segment start. nLong1000 and nLong200
            // shift each later group past the earlier ones, so 7 large pieces push the 200s 21
            // units right.
            nLong1000=nScore1000*3;
            for (int j = 0; j < nScore1000; j++)
            {              
               
                RaycastHit2D hit1 = Physics2D.Raycast(new Vector2(50 * i + 50 + 3 + j * 3, 100), -Vector2.up, 500, 1 << 30);//1000
                if (hit1.collider != null)
                {
                    GameObject Gold1000 = Instantiate(Resources.Load("gold500A")) as GameObject;
                    // Each coin prefab is doubled in size and set 1.8 above the ground hit.
                    Gold1000.transform.localScale = Vector3.Scale(Gold1000.transform.localScale, newScale);
                    Gold1000.transform.position =hit1.point+new Vector2(0,1.8f);
                }

            }
             
            if (nScore200!=0)
            {
                for (int k = 0; k < nScore200; k++)
                {
                    RaycastHit2D hit2 = Physics2D.Raycast(new Vector2(50 * i + 50 + 3 + k * 3 + nLong1000, 100), -Vector2.up, 500, 1 << 30);//200
                    nLong200 = nScore200 * 3 + nLong1000 ;
                    if (hit2.collider != null)
                    {
                        GameObject Gold200 = Instantiate(Resources.Load("gold200A")) as GameObject;
                        Gold200.transform.localScale = Vector3.Scale(Gold200.transform.localScale, newScale);
                        Gold200.transform.position = hit2.point + new Vector2(0, 1.8f);
                    }
                }
            }
            else
            {
                nLong200 = nLong1000;
            }

            for (int l = 0; l < nScore25; l++)
            {
                RaycastHit2D hit3 = Physics2D.Raycast(new Vector2(50 * i + 50 + 3 + l * 3 + nLong200, 100), -Vector2.up, 500, 1 << 30);//25

                if (hit3.collider != null)
                {
                    GameObject coin = Instantiate(Resources.Load("gold100A")) as GameObject;
                    coin.transform.localScale = Vector3.Scale(coin.transform.localScale, newScale);
                    coin.transform.position = hit3.point + new Vector2(0, 1.8f);
                }
            }

        }
    }
}
