/*
 * Ordered transforms that an Agent follows as one track.
 */
using UnityEngine;

[System.Serializable]
public class WayPoints : MonoBehaviour {
	public Transform[] wayPoints;
	
}
