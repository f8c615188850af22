using System;
using System.Collections.Generic;
using UnityEngine;

public enum ScreenName {
	Titlescreen,
	Garage,
	Game
}

public class UserInterface : CustomUnitySingleton<UserInterface> {

	//By ScreenName
	public GameObject[] screens;
	public GameObject storePanel;
	public GameObject levelSelect;
	public AudioListener audioListener;
	//By language
	public Sprite[] flagSprites;

	GameObject basePanel;
	readonly List<GameObject> openedPanels = new List<GameObject>();

	//Every screen off and the asked one on, so a screen shown again starts anew
	public void changeScreen(ScreenName screen, GameObject panel = null, Action done = null) {
		Utils.SetActive(screens, false);
		screens[(int)screen].SetActive(true);
		if(panel != null) {
			goToPanel(panel);
		}
		if(done != null) {
			done();
		}
	}

	//Closes the panels left open
	public void setPanelEnabled() {
		foreach(GameObject panel in openedPanels) {
			panel.SetActive(false);
		}
		openedPanels.Clear();
	}

	public void setBasePanel(GameObject panel) {
		basePanel = panel;
		panel.SetActive(true);
	}

	public void setNewBasePanel(GameObject panel, Action done = null) {
		if(basePanel != null) {
			basePanel.SetActive(false);
		}
		basePanel = null;
		if(panel != null) {
			setBasePanel(panel);
		}
		if(done != null) {
			done();
		}
	}

	//Opens a panel over the base one
	public void goToPanel(GameObject panel) {
		panel.SetActive(true);
		openedPanels.Add(panel);
	}

	public bool isPanelActive(GameObject panel) {
		return panel.activeInHierarchy && !openedPanels.Exists(opened => opened != panel && opened.activeInHierarchy);
	}
}
