/*
 * Holds an icon Image and a title Text for other code to fill.
 */
using UnityEngine;
using UnityEngine.UI;

public class SimpleContainerButton : MonoBehaviour {

	public Image icon;
	public Text title;
}
