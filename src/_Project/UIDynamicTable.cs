/*
 * Keeps number active clones of element as its children, adding at the end or destroying from the
 * end. refresh runs on Awake and must be called again whenever number changes.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIDynamicTable : MonoBehaviour {

	public GameObject element;
	public int number;
	internal List<GameObject> elementsList = new List<GameObject>();

	void Awake() {
		refresh();
	}

	//Makes number copies of element under it
	public void refresh() {
		while(elementsList.Count < number) {
			GameObject copy = Instantiate(element);
			copy.transform.parent = transform;
			copy.SetActive(true);
			elementsList.Add(copy);
		}
		while(elementsList.Count > number) {
			Destroy(elementsList[elementsList.Count - 1]);
			elementsList.RemoveAt(elementsList.Count - 1);
		}
	}
}
