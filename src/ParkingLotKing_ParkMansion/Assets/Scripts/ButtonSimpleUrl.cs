/*
 * On click, opens url through UtilParking.OpenURL unless this component is disabled.
 */
using UnityEngine;


public class ButtonSimpleUrl : MonoBehaviour {

	public string url = string.Empty;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick() {

		if(!enabled)
			return;

		UtilParking.OpenURL(url);
	}

}
