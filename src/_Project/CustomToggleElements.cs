/*
 * Shows one of its two objects: onObject when value is true, offObject when it is false.
 */
using UnityEngine;

public class CustomToggleElements : MonoBehaviour {

	public GameObject onObject;
	public GameObject offObject;

	public bool value {
		set {
			onObject.SetActive(value);
			offObject.SetActive(!value);
		}
	}
}
