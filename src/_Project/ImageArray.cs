/*
 * Keeps an index into its sprites and shows that sprite on its object's Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageArray : MonoBehaviour {

	public Sprite[] sprites;
	int _index;

	//Picks the Image's sprite
	public int index {
		get {
			return _index;
		}
		set {
			_index = value;
			GetComponent<Image>().sprite = sprites[value];
		}
	}
}
