/*
 * Sets the static Drive.CarDeath when this trigger overlaps ground named Map0 to Map4, IceRoad, or
 * any bridge part BridgeBuilder spawns.
 */
using UnityEngine;

public class deathpoint : MonoBehaviour{
	void Start () {
		
	}
	
	void Update () {
		
	}
	private void OnTriggerEnter2D(Collider2D other)
	{
        if ((other.name == "Map0") || (other.name == "Map1") || (other.name == "Map2") || (other.name == "Map3") || (other.name == "Map4") || (other.name == "BridgePart(Clone)") || (other.name == "IceRoad"))
        {
			Drive.CarDeath = true;
        }
        
	}
	private void OnTriggerExit2D(Collider2D other)
	{
	}
}
