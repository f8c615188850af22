/*
 * Level-select screen with two views: a table of three pack buttons and, after a pack is chosen, a
 * table of eight level buttons. Enabling it shows the packs view; clicking an active pack stores
 * it, tweens the packs out and then builds the level table for that pack. Clicking an active level
 * stores it and opens the garage; clicking a locked level whose unlock button is showing goes back
 * to the packs view and plays a video ad that unlocks the level in its callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelect : MonoBehaviour {

	public GameObject packsObject;
	public GameObject levelsObject;

	public UIDynamicTable packsTable;
	public UIDynamicTable levelsTable;
	
	/// <summary>
	/// Reads and writes DataManager.currentPack, so the choice is shared with LevelButton and the
	/// traffic code.
	/// </summary>
	private int currentPack{
		get{
			return DataManager.Instance.currentPack;
		}
		set{
			DataManager.Instance.currentPack = value;
		}
	}
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable()
	{
		Utils.playTween(packsObject, true);
		levelsObject.SetActive(false);

		packsTable.number = 3;
		packsTable.refresh();
		for(int i = 0; i < packsTable.elementsList.Count; i++){
			packsTable.elementsList[i].GetComponent<PackButton>().setButton(i, DataManager.Instance.isPackActive(i), clickPack);
		}
	}

	public void clickPack(int index)
	{
		if(DataManager.Instance.isPackActive(index)){
			currentPack = index;
			// Level tiles are built in the tween callback, after the packs view has finished
			// animating out.
			Utils.playTween(packsObject, false, 0.5f, (a)=>{
				packsObject.SetActive(false);
				Utils.playTween(levelsObject, true);
				
				levelsTable.number = 8;
				levelsTable.refresh();
				for(int i = 0; i < levelsTable.elementsList.Count; i++){
					// Stars come from starsLevels at getLevelNormal(i), which receives only the
					// level index, not the pack.
					levelsTable.elementsList[i].GetComponent<LevelButton>().setButton(i, DataManager.Instance.isLevelActive(index, i), DataManager.Instance.persistentObject.starsLevels[DataManager.Instance.getLevelNormal(i)], clickLevel);
				}
			});
		}
	}

	public void clickLevel(int index)
	{
		if(DataManager.Instance.isLevelActive(currentPack, index)){
			DataManager.Instance.currentLevel = index;
			CustomUnitySingleton<UserInterface>.Instance.changeScreen(ScreenName.Garage);
		}else{
			// The unlock button's active state, set each frame by LevelButton.Update, decides
			// whether a locked level can be unlocked by video.
			if(PersistentLocalSingleton<GlobalAdManager>.Instance.hasVideo("video") && levelsTable.elementsList[index].GetComponent<LevelButton>().unlockButton.activeSelf){
				backToPanels();
				PersistentLocalSingleton<GlobalAdManager>.Instance.showVideoAds(()=>{
					levelsTable.elementsList[index].GetComponent<LevelButton>().updateButton(index, DataManager.Instance.isLevelActive(currentPack, index), DataManager.Instance.persistentObject.starsLevels[DataManager.Instance.getLevelNormal(index)]);
					DataManager.Instance.unlockLevel(currentPack, index);
				}, "video");
			}
		}
	}

	public void backToPanels()
	{
		Utils.playTween(levelsObject, false, 0.5f, (b)=>{
			levelsObject.SetActive(false);
			Utils.playTween(packsObject, true);
		});
	}
}
