/*
 * Holds all maps and levels and resolves the current level from DataManager.currentLevelNormal.
 * The setters disable every entry and then activate the one chosen level or map.
 */
using UnityEngine;

public class LevelContainer : CustomUnitySingleton<LevelContainer> {

	public GameObject[] mapObjects;
	
	public LevelClass[] levelArray;
	
	public LevelClass currentLevel {
		get {
			return levelArray[DataManager.Instance.currentLevelNormal];
		}
	}
	
	public void setActiveLevel(int levelIndex) {
		Utils.SetActive(levelArray, false);
		levelArray[levelIndex].gameObject.SetActive(true);
	}
	
	public void setActiveMap(GameObject mapObject) {
		Utils.SetActive(mapObjects, false);
		mapObject.SetActive(true);
	}

	
	[ContextMenu("Shuffle Levels")]
	public void shuffleLevels() {
		// Editor-only shuffle that keeps index 0 in place; each later slot swaps with a random
		// slot between itself and the end.
		for(int i = 1; i < levelArray.Length; i++) {
			LevelClass tmp = levelArray[i];
			int randomIndex = Random.Range(i, levelArray.Length);
			levelArray[i] = levelArray[randomIndex];
			levelArray[randomIndex] = tmp;
		}
	}
}
