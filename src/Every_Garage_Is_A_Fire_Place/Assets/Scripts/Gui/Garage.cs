/*
 * Drives the car-selection garage screen. The left and right buttons step the shared current-car
 * index held by DataManager, and each step re-runs mUpdate. mUpdate refreshes the arrows, buy and
 * play buttons, price label, animated stat bars and per-car bonus badges. A car can be played when
 * it is the first car, already bought, or the build is not mobile; otherwise it can be bought with
 * diamonds, and the store panel opens instead when funds are short. Button listeners are wired
 * once in CustomAwake, and enabling the component registers the menu panel and shows the garage
 * scene object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

public class Garage : CustomUnitySingleton<Garage> {

	[Serializable]
	public class CarBonus {
		public int extraLife;
		public int extraTime;
	}

	/// <summary>
	/// Indexed by carIndex here and, through DataManager.currentCar, by LevelClass.initialize, so
	/// it needs an entry for every car in playerCar.cars. extraTime is added to a level's base
	/// time, and extraLife is shown on the life badge.
	/// </summary>
	internal CarBonus[] carBonuses = new CarBonus[] {
		new CarBonus() { extraLife = 0, extraTime = 0 },
		new CarBonus() { extraLife = 0, extraTime = 0 },
		new CarBonus() { extraLife = 0, extraTime = 0 },
		new CarBonus() { extraLife = 0, extraTime = 0 },
		new CarBonus() { extraLife = 0, extraTime = 0 },
		new CarBonus() { extraLife = 1, extraTime = 0 },
		new CarBonus() { extraLife = 0, extraTime = 5 },
		new CarBonus() { extraLife = 2, extraTime = 0 },
		new CarBonus() { extraLife = 0, extraTime = 10 },
		new CarBonus() { extraLife = 2, extraTime = 115 },
		new CarBonus() { extraLife = 2, extraTime = 10 },
		new CarBonus() { extraLife = 2, extraTime = 15 },
		new CarBonus() { extraLife = 2, extraTime = 25 },
		new CarBonus() { extraLife = 2, extraTime = 115 }
	};

	public GameObject buyButton;
	public Text buyLabel;
	public PlayerCar playerCar;
	public GameObject garageObject;
	public GameObject leftButton;
	public GameObject menuPanel;
	public GameObject playButton;
	public GameObject rightButton;
	
	public int maxCars {
		get {
			return playerCar.cars.Length;
		}
	}
	
	[Header("FillBars")]
	public Image speedFill;
	public Image nosFill;
	public Image handlingFill;

	public GameObject specialHudLife;
	public GameObject specialHudTime;
	public GameObject specialTextLife;
	public GameObject specialTextTime;

	/// <summary>
	/// Exact negation of isCarBuyable: a car needs no purchase when it is index 0, is recorded in
	/// boughtCars, or the platform is not mobile.
	/// </summary>
	bool isCarFree {
		get {
			return carIndex == 0 || DataManager.Instance.persistentObject.boughtCars[carIndex] || !GameManager.isMobilePlatform;
		}
	}
	
	bool isCarBuyable {
		get {
			return carIndex != 0 && !DataManager.Instance.persistentObject.boughtCars[carIndex] && GameManager.isMobilePlatform;
		}
	}

	//DataManager carIndex
	public int carIndex {
		get {
			return DataManager.Instance.currentCar;
		}
		// Besides storing the index, this derives upgradeLevel as index / (maxCars - 1), so the
		// first car gets 0 and the last gets 1; with 5 cars, index 2 gives 0.5.
		// LevelClass.initialize reads upgradeLevel to scale speed and drive force.
		set {
			DataManager.Instance.currentCar = value;
			DataManager.Instance.upgradeLevel = (float)DataManager.Instance.currentCar / (maxCars - 1);
		}
	}

	/// <summary>
	/// Read from the local item settings with the same carIndex, so carSkinsPrices must cover every
	/// car.
	/// </summary>
	int carPrice {
		get {
			return CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.localItemsSettings.carSkinsPrices[carIndex].priceDiamonds;
		}
	}

	protected override void CustomAwake()
	{
		playButton.GetComponent<Button>().onClick.AddListener(clickNext);
		buyButton.GetComponent<Button>().onClick.AddListener(clickBuy);
		leftButton.GetComponent<Button>().onClick.AddListener(clickLeft);
		rightButton.GetComponent<Button>().onClick.AddListener(clickRight);
	}
	
	void OnEnable() {
		UserInterface.Instance.setPanelEnabled();
		UserInterface.Instance.setBasePanel(menuPanel);
		garageObject.SetActive(true);
		
		mUpdate();
	}
	
	/// <summary>
	/// The null check skips the call when garageObject is unassigned or its object no longer
	/// exists.
	/// </summary>
	private void OnDisable() {
		if(garageObject != null) {
			garageObject.SetActive(false);
		}
	}
	
	void clickNext() {
		if(isCarFree) {
			UserInterface.Instance.changeScreen(ScreenName.Game);
		}
	}

	/// <summary>
	/// The bound keeps carIndex at most maxCars - 1, and the refresh runs only when the index
	/// actually moved.
	/// </summary>
	void clickRight() {
		if(carIndex < maxCars - 1) {
			carIndex ++;
			mUpdate();
		}
	}

	/// <summary>
	/// The bound keeps carIndex at least 0.
	/// </summary>
	void clickLeft() {
		if(carIndex > 0) {
			carIndex --;
			mUpdate();
		}
	}

	/// <summary>
	/// Recomputes every garage widget from carIndex and boughtCars alone, so it can be called after
	/// any change to either.
	/// </summary>
	void mUpdate() {
		leftButton.SetActive(carIndex != 0);
		rightButton.SetActive(carIndex != maxCars - 1);
		buyButton.SetActive(isCarBuyable);
		buyLabel.text = "Buy for " + carPrice;
		playButton.SetActive(isCarFree);

		// Each stat bar tweens its x scale over one second, from its own floor up to 1. For
		// normalValue 0.5, speed reaches 0.55, nos 0.6 and handling 0.65.
		float normalValue = (float)carIndex / (maxCars - 1);

		speedFill.transform.DOScaleX(0.9f * normalValue + 0.1f, 1.0f);
		
		nosFill.transform.DOScaleX(0.8f * normalValue + 0.2f, 1.0f);
		
		handlingFill.transform.DOScaleX(0.7f * normalValue + 0.3f, 1.0f);

		// A badge is shown only for a positive bonus, and its text reads "+n", for example "+2"
		// lives.
		if (carBonuses[carIndex].extraLife > 0) {
			specialHudLife.SetActive(true);
            specialTextLife.GetComponent<Text>().text = "+"+(carBonuses[carIndex].extraLife);
		} else {
			specialHudLife.SetActive(false);
		}

		if (carBonuses[carIndex].extraTime > 0) {
            specialTextTime.GetComponent<Text>().text = "+"+(carBonuses[carIndex].extraTime);
			specialHudTime.SetActive(true);
		} else {
			specialHudTime.SetActive(false);
		}

	}
	
	/// <summary>
	/// With enough diamonds, this deducts the price, logs the purchase, marks the car bought and
	/// refreshes, which hides the buy button and shows play. Otherwise nothing is spent and the
	/// store panel opens.
	/// </summary>
	void clickBuy() {
		if(DataManager.Instance.persistentObject.diamonds >= carPrice) {

			DataManager.Instance.persistentObject.diamonds -= carPrice;
			AnalyticsManager.Instance.SendEventHit("BuyNewSkin", new System.Collections.Generic.Dictionary<string, object>() { {"Index", "_" + carIndex}, {"Value", carPrice} } );
			DataManager.Instance.persistentObject.boughtCars[carIndex] = true;

			mUpdate();
		} else {
			UserInterface.Instance.goToPanel(UserInterface.Instance.storePanel);
		}
	}
}
