/*
 * At startup, records the direct children carrying PoliceCar; each time it is enabled, it
 * reactivates every direct child.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoliceCarContainer : MonoBehaviour {

	internal List<Transform> policeCars = new List<Transform>();

	void Awake()
	{
		foreach(Transform child in transform)
		{
			if(child.GetComponent<PoliceCar>() != null)
			{
				policeCars.Add(child);
			}
		}
	}
	
	void OnEnable()
	{
		foreach(Transform child in transform)
		{
			child.gameObject.SetActive(true);
		}
	}
}
