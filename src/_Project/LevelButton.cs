/*
 * Level tile in the level grid: setButton draws the number, lock state and stars and rebinds the
 * click to pass the level index, while updateButton only redraws. Each frame it also decides
 * whether to show an unlock button for locked levels when a "video" ad is ready.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour {

	public Text title;
	
	public GameObject[] locked;
	public GameObject[] free;
	public UIDynamicTable stars;
	
	public GameObject unlockButton;
	
	internal int localIndex;

	public void setButton(int index, bool isFree, int starsNumber, Action<int> clickAction)
	{
		updateButton(index, isFree, starsNumber);
		
		// Listeners are cleared first so a reused tile does not also fire the callbacks of earlier
		// setups.
		GetComponent<Button>().onClick.RemoveAllListeners();
		GetComponent<Button>().onClick.AddListener(() => {
			clickAction(index);
		});
	}

	public void updateButton(int index, bool isFree, int starsNumber)
	{
		localIndex = index;
		
		// Two-digit, one-based number: index 0 shows "01", index 11 shows "12".
		title.text = (index + 1).ToString("00");
		
		Utils.SetActive(locked, !isFree);
		if(!isFree) title.gameObject.SetActive(false);
		Utils.SetActive(free, isFree);
		if(isFree) title.gameObject.SetActive(true);
		for(int i = 0; i < stars.elementsList.Count; i++){
			// Lights the first starsNumber toggles: with 2 stars and 3 elements, toggles 0 and 1
			// are on and 2 is off.
			stars.elementsList[i].GetComponent<CustomToggleElements>().value = i < starsNumber;
		}
	}
	
	void Update()
	{
		// With no video ready the unlock button keeps whatever state it had; it is not hidden
		// here.
		if(PersistentLocalSingleton<GlobalAdManager>.Instance.hasVideo("video")){
			// A later level needs the previous one active and itself locked; level 0 of any pack
			// after the first needs only to be locked, and in pack 0 it is left alone.
			if(localIndex > 0){
				unlockButton.SetActive(PersistentLocalSingleton<GlobalAdManager>.Instance.hasVideo("video") && DataManager.Instance.isLevelActive(DataManager.Instance.currentPack,localIndex-1) && !DataManager.Instance.isLevelActive(DataManager.Instance.currentPack,localIndex));
			}else if(localIndex == 0 && DataManager.Instance.currentPack > 0){
				unlockButton.SetActive(PersistentLocalSingleton<GlobalAdManager>.Instance.hasVideo("video") && !DataManager.Instance.isLevelActive(DataManager.Instance.currentPack,localIndex));
			}
		}
	}
}
