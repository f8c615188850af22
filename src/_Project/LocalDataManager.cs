/*
 * Reads the game's fixed data in CustomAwake from a JSON text resource: car prices, diamond packs,
 * the video reward and the strings for each language. localizedText looks up a key under the saved
 * language and upper-cases it by default.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

public class LocalDataManager : CustomUnitySingletonPersistent<LocalDataManager> {

	public class LocalData {
		public LocalItemsSettings localItemsSettings;
		public StoreSettings storeSettings;
		//language -> key -> text
		public Dictionary<int, Dictionary<string, string>> localizationStrings;
	}

	public class LocalItemsSettings {
		public CarSkinPrice[] carSkinsPrices;
	}

	public class CarSkinPrice {
		public int priceDiamonds;
	}

	public class StoreSettings {
		public DiamondPack[] diamondPacks;
		public int videoAdsRewardDiamonds;

		//The store's product id of pack index
		public string diamondsPacksName(int index) {
			return diamondPacks[index].productId;
		}
	}

	public class DiamondPack {
		public string productId;
		public int value;
		public string defaultPrice;
	}

	internal LocalData localData;
	internal bool isDataLoaded;

	protected override void CustomAwake() {
		localData = JsonConvert.DeserializeObject<LocalData>(Resources.Load<TextAsset>("localData").text);
		isDataLoaded = true;
	}

	//The data is read in Awake
	public void getLocalData(Action action) {
		// Runs the action at once, because the data is already loaded once this instance has
		// woken.
		action();
	}

	public string localizedText(string key, bool upperCase = true) {
		// The Dictionary indexers throw KeyNotFoundException for a missing language or key.
		string text = localData.localizationStrings[DataManager.Instance.persistentObject.currentLanguage][key];
		return upperCase ? text.ToUpper() : text;
	}
}
