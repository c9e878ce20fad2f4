using UnityEngine;

public class MapCoin : MonoBehaviour {

    //0----瓦蒂埃拉 1-----沙漠 2-----雪地    3-----咀嚼罗索
    public int MapCoin1;
    public int CarCoin1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
