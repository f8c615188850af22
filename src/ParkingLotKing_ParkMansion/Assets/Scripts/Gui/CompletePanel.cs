/*
 * On enable, fills the level-complete panel from GameHud and DataManager. For most levels it shows
 * the target and achieved times and fades in stars up to the earned count; on the last level it
 * shows an end-of-game message and hides continue. The reward is shown while this level's reward
 * is unchecked.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class CompletePanel : BaseUIButtonScript {

	public GameObject continueButton;

	public Text timeMissionLabel;
	public Text timeTargetLabel;
	public Text rewardLabel;
	
	public GameObject rewardObject;
	
	public GameObject[] tweenStars;

	void OnEnable()
	{
		if(CustomUnitySingleton<GameHud>.Instance.currentLevel == null) {
			return;
		}
		// The target shown is timeLevel[0], the threshold for three stars.
		if(!DataManager.Instance.isLastLevel) {
			timeTargetLabel.text = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localizedText("TargetTime") + " " + 
				UtilParking.FormatSeconds(CustomUnitySingleton<GameHud>.Instance.currentLevel.timeLevel[0]);
			timeMissionLabel.text = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localizedText("MissionTime") + " " + UtilParking.FormatSeconds(CustomUnitySingleton<GameHud>.Instance.levelTime);
			for(int i = 0; i < tweenStars.Length; i++) {
				Utils.SetAlpha(tweenStars[i], 0f);
				Utils.setActiveTween(tweenStars[i], i < CustomUnitySingleton<GameHud>.Instance.finalStars, true);
			}
		}
		continueButton.SetActive(!DataManager.Instance.isLastLevel);
		if(DataManager.Instance.isLastLevel) {
			timeTargetLabel.text = "Congratulation, you finished the game!";
			timeMissionLabel.text = "Check out out other games!";
		}
		// Reward visibility is read before levelCompleteReward runs, so it reflects the state
		// before this completion.
		rewardObject.SetActive(!DataManager.Instance.persistentObject.isRewardChecked[DataManager.Instance.currentLevelNormal]);
		rewardLabel.text = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localizedText("Reward") + " " + DataManager.Instance.rewardValues[DataManager.Instance.currentPack];
		DataManager.Instance.levelCompleteReward();
	}
}
