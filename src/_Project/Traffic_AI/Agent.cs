/*
 * Navigation agent that leads a traffic car: it follows the waypoints of one track in the map for
 * the current pack, and TrafficAI steers its car toward the agent. Each frame it moves to the next
 * waypoint once within tollerance, wrapping to 0 after the last, and keeps moving only while its
 * car is neither stuck nor collided and is closer than 10 units; otherwise the agent stops. Start
 * records the spawn position and waypoint that TrafficAI.RespawnCar restores.
 */
using UnityEngine;

namespace EVP
{
public class Agent : MonoBehaviour {
	internal UnityEngine.NavMeshAgent agent;
	
	public int wayPoint;
    public int track;
	public TrafficAI car;
	public float tollerance = 2.0f;
	internal Vector3 position;
	private Quaternion rotation;
	public int savedWayPoint;
	

	// Use this for initialization
	void Start () {
		// Start must run before Update or RespawnCar use agent and position.
		agent = GetComponent<NavMeshAgent> ();
		position = transform.position;
		rotation = transform.rotation;
		savedWayPoint = wayPoint;
	}
	
	// Update is called once per frame
	void Update () {
		
		float distance = Vector3.Distance (transform.position, currentWayPoint.position);
		float carDistance = Vector3.Distance (transform.position, car.transform.position);
		
		if (distance < tollerance) {
			
			// With 5 waypoints, index 4 wraps back to 0.
			if (wayPoint < currentTrackLength - 1) {
				wayPoint++;
			} else {
				wayPoint = 0;
			}
		}

		Vector3 dir1 = currentWayPoint.transform.position - transform.position;
		Vector3 dir2 = Vector3.forward;
		
		if (wayPoint < currentTrackLength - 1) {
			dir2 = currentTrack[wayPoint + 1].transform.position - transform.position;
		}
		
		// The 10-unit leash keeps the agent from running far ahead of its car.
		if (car.isStuck == false && car.hasCollided == false && carDistance < 10) {
			agent.Resume();
			agent.SetDestination (currentWayPoint.position);
		} else {
				agent.Stop ();
		}
	}
	
	public Transform currentWayPoint {
		get {
			// Resolved on every access from the current pack, so changing currentPack changes
			// which map's track is followed.
			return CustomUnitySingleton<TrafficManager>.Instance.maps[DataManager.Instance.currentPack].tracks[track].GetComponent<WayPoints>().wayPoints[wayPoint];
		}
	}
	
	public int currentTrackLength {
		get {
			return CustomUnitySingleton<TrafficManager>.Instance.maps[DataManager.Instance.currentPack].tracks[track].GetComponent<WayPoints>().wayPoints.Length;
		}
	}

	public Transform[] currentTrack {
		get {
			return CustomUnitySingleton<TrafficManager>.Instance.maps[DataManager.Instance.currentPack].tracks[track].GetComponent<WayPoints>().wayPoints;
		}
    }
    
    private void Respawn() {
		position = transform.position;
		transform.position = position;
		transform.rotation = rotation;
		wayPoint = savedWayPoint;
        car.carRespawn = false;
    }
}
}
