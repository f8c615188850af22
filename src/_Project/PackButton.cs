/*
 * Pack tile that shows the localized "Pack" text with a two-digit number, switches the locked or
 * free visuals, and rebinds its click to pass the pack index.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class PackButton : MonoBehaviour {

	public Text title;
	
	public GameObject[] locked;
	public GameObject[] free;

	public void setButton(int index, bool isFree, Action<int> clickAction)
	{
		title.text = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localizedText("Pack" ,false) + " " + (index + 1).ToString("00");
		
		Utils.SetActive(locked, !isFree);
		Utils.SetActive(free, isFree);

		GetComponent<Button>().onClick.RemoveAllListeners();
		GetComponent<Button>().onClick.AddListener(() => {
			clickAction(index);
		});
	}
}
