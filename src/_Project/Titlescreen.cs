/*
 * On each enable, turns on the UI audio listener, enables the panel, sets the menu as the base
 * panel, then calls showownad unless this is the player's first session.
 */
using UnityEngine;

public class Titlescreen : MonoBehaviour {
	public GameObject menuPanel;
	
	void OnEnable()
	{
		CustomUnitySingleton<UserInterface>.Instance.audioListener.enabled = true;
		CustomUnitySingleton<UserInterface>.Instance.setPanelEnabled();
		CustomUnitySingleton<UserInterface>.Instance.setBasePanel(menuPanel);
		if(!DataManager.Instance.persistentObject.isFirstSession){
			CustomUnitySingletonPersistent<ZenmerexGamesManager>.Instance.showownad();
		}
	}
}
