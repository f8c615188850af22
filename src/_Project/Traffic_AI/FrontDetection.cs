/*
 * Trigger at a truck's front: anything entering marks its TrafficAI stuck; anything leaving clears
 * that flag and restarts the respawn countdown.
 */
using UnityEngine;
using EVP;

public class FrontDetection : MonoBehaviour
{
	TrafficAI trafficAI;
	public GameObject truck;
	
	void OnEnable()
	{
		trafficAI = truck.GetComponent<TrafficAI>();
	}
	
	void OnTriggerEnter (Collider other)
	{
		trafficAI.isStuck = true;
	}
	
	void OnTriggerExit (Collider other)
	{
		trafficAI.isStuck = false;
		trafficAI.savedRespawnTime = trafficAI.respawnTime;
	}
}
