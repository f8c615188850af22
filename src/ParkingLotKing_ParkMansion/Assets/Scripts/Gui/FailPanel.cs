/*
 * Fills the fail panel with the target time and a title chosen by GameHud's fail reason, and shows
 * continue only while a video ad is ready.
 */
using UnityEngine;
using UnityEngine.UI;

public class FailPanel : MonoBehaviour {

	public Text timeTargetLabel;
	public Text titleLabel;
	public GameObject continueButton;
	
	/// <summary>
	/// Indexed by failReasonIndex, so every reason must stay within these four entries.
	/// </summary>
	readonly string[] titleStrings = new string[] {"You crashed!", "Time over!", "Busted!", "Cargo Dropped!"};

	void OnEnable()
	{
		timeTargetLabel.text = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localizedText("TargetTime") + " " + UtilParking.FormatSeconds(CustomUnitySingleton<GameHud>.Instance.currentLevel.timeLevel[0]);
		titleLabel.text = titleStrings[CustomUnitySingleton<GameHud>.Instance.failReasonIndex];
	}

	protected void Update()
	{
		continueButton.SetActive(PersistentLocalSingleton<GlobalAdManager>.Instance.hasVideo("video"));
	}
}
