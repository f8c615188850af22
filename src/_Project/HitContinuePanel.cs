/*
 * Each frame, shows the panel's ads button only while the ad manager reports a video ready under
 * the "video" key.
 */
using UnityEngine;

public class HitContinuePanel : MonoBehaviour {

	public GameObject adsButton;

	private readonly string[] titleStrings = new string[] {
		"CRASHED",
		"Time over",
		"Busted",
		"Cargo Dropped"
	};
	void OnEnable()
	{
	}
	
	void Update () {
		adsButton.SetActive(PersistentLocalSingleton<GlobalAdManager>.Instance.hasVideo("video"));
	}
}
