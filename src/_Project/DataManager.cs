/*
 * Holds the player's saved progress and the current play position. The save is one JSON string in
 * PlayerPrefs, read in CustomAwake and written when the app pauses or quits. Level progress lives
 * in flat 24-entry arrays indexed pack * 8 + level, and the star, reward, unlock and next-level
 * methods all go through that index.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;

public class DataManager : CustomUnitySingletonPersistent<DataManager> {

	[Serializable]
	public class PersistentObject {
		public int diamonds;
		public bool[] boughtCars = new bool[CARS];
		public int[] starsLevels = new int[PACKS * LEVELS];
		public bool[] isRewardChecked = new bool[PACKS * LEVELS];
		public bool[] unlockedLevels = new bool[PACKS * LEVELS];
		public int steerType;
		public int steerPosition;
		public float steerSensitivity = 1f;
		public int currentLanguage;
		public bool isFirstSession = true;
		public bool analyticsUserType;
	}

	//LevelSelect's tables and Garage.carBonuses
	const int PACKS = 3;
	const int LEVELS = 8;
	const int CARS = 14;
	const string SAVE_KEY = "persistentObject";

	public PersistentObject persistentObject = new PersistentObject();

	//Diamonds for a level of each pack
	internal int[] rewardValues = new int[] { 50, 100, 150 };

	internal int currentCar;
	internal float upgradeLevel;
	internal int currentPack;
	//In its pack
	internal int currentLevel;

	public int currentLevelNormal {
		get {
			return getLevelNormal(currentLevel);
		}
	}

	public bool isLastLevel {
		get {
			// The last level is index 23, which is pack 2, level 7.
			return currentLevelNormal == PACKS * LEVELS - 1;
		}
	}

	public int maxHealth {
		get {
			// Three lives, plus the extra life that Garage's bonus table gives the current car.
			return 3 + Garage.Instance.carBonuses[currentCar].extraLife;
		}
	}

	protected override void CustomAwake() {
		if(PlayerPrefs.HasKey(SAVE_KEY)) {
			// The loaded save replaces the defaults wholesale. isFirstSession is then forced
			// false, so only a run with no saved key sees true.
			persistentObject = JsonConvert.DeserializeObject<PersistentObject>(PlayerPrefs.GetString(SAVE_KEY));
			persistentObject.isFirstSession = false;
		}
	}

	void OnApplicationPause(bool paused) {
		if(paused) {
			save();
		}
	}

	void OnApplicationQuit() {
		save();
	}

	void save() {
		PlayerPrefs.SetString(SAVE_KEY, JsonConvert.SerializeObject(persistentObject));
	}

	public int getLevelNormal(int level) {
		// Uses currentPack, not a pack argument: with currentPack 1 and level 3 the index is 11.
		return currentPack * LEVELS + level;
	}

	public void levelComplete(int stars) {
		// Keeps the best result, so replaying with fewer stars never lowers it.
		persistentObject.starsLevels[currentLevelNormal] = Math.Max(persistentObject.starsLevels[currentLevelNormal], stars);
	}

	//The pack's reward, once a level
	public void levelCompleteReward() {
		if(!persistentObject.isRewardChecked[currentLevelNormal]) {
			persistentObject.isRewardChecked[currentLevelNormal] = true;
			// The reward depends on the pack: a level in pack 2 pays 150.
			persistentObject.diamonds += rewardValues[currentPack];
		}
	}

	public void setNextLevel() {
		// From pack 0 level 7 this moves to pack 1 level 0. At pack 2 level 7 nothing changes, and
		// play stays on the last level.
		if(currentLevel < LEVELS - 1) {
			currentLevel++;
		} else if(currentPack < PACKS - 1) {
			currentPack++;
			currentLevel = 0;
		}
	}

	public void resetProgress() {
		// Only level progress is cleared; diamonds, bought cars and settings are kept.
		persistentObject.starsLevels = new int[PACKS * LEVELS];
		persistentObject.isRewardChecked = new bool[PACKS * LEVELS];
		persistentObject.unlockedLevels = new bool[PACKS * LEVELS];
		currentPack = 0;
		currentLevel = 0;
	}

	//The first level, one after a level with stars, or one unlocked by video
	public bool isLevelActive(int pack, int level) {
		if(level >= LEVELS) {
			return false;
		}
		int index = pack * LEVELS + level;
		// For a pack's first level, index - 1 is the previous pack's last level: stars on index 7
		// open index 8.
		return index == 0 || persistentObject.starsLevels[index - 1] > 0 || persistentObject.unlockedLevels[index];
	}

	//The first pack, or one whose previous pack has a level with stars
	public bool isPackActive(int pack) {
		// Searches the previous pack's 8 entries; for pack 2 that is indexes 8 to 15.
		return pack == 0 || Array.FindIndex(persistentObject.starsLevels, (pack - 1) * LEVELS, LEVELS, stars => stars > 0) >= 0;
	}

	public void unlockLevel(int pack, int level) {
		persistentObject.unlockedLevels[pack * LEVELS + level] = true;
	}
}
