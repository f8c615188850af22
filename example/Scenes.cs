// The host's scenes: the objects that the game's Unity scenes hold, built for the engine stand-in. Art is a blank
// placeholder; each button calls the public method that it is for.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using EVP;

/// <summary>
/// Program.start registers build as Engine.sceneBuilder, so each Engine.loadScene call lands here
/// with the scene's name, and everything a scene holds is made in code from the helpers below.
/// </summary>
public static class Scenes {

	/// <summary>
	/// An unknown scene name only logs and creates nothing, so loading it leaves the objects
	/// already present as they were.
	/// </summary>
	public static void build(string name) {
		switch(name) {
			case "Preloader":
				// The Preloader and the Logo Image are two separate root objects; the Image's
				// GameObject becomes the preloader's logo.
				add<Preloader1>("Preloader", null).logo = add<Image>("Logo", null).gameObject;
				break;
			case "GameScene":
				gameScene();
				break;
			case "CarSelect":
				NextCar nextCar = add<NextCar>("NextCar", null);
				// Range(1, 3) yields 1, 2, 3, so three children named Car1, Car2 and Car3 under
				// NextCar form the cars array in that order.
				nextCar.cars = Enumerable.Range(1, 3).Select(i => make("Car" + i, nextCar.gameObject)).ToArray();
				break;
			default:
				Debug.Log("Scene " + name + " is not in this game: nothing to build");
				break;
		}
	}

	/// <summary>
	/// Parents first, then sets active. An object made with active false, or under an inactive
	/// parent, is skipped by Program.find, which matches only objects active in the hierarchy.
	/// </summary>
	static GameObject make(string name, GameObject parent, bool active = true) {
		GameObject go = new GameObject(name);
		if(parent != null) {
			go.transform.parent = parent.transform;
		}
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Each component gets its own new object named after it; more components are put on that
	/// object only where the caller adds them.
	/// </summary>
	static T add<T>(string name, GameObject parent, bool active = true) where T : Component {
		return make(name, parent, active).AddComponent<T>();
	}

	static Text text(string name, GameObject parent) {
		return add<Text>(name, parent);
	}

	/// <summary>
	/// With a target, the click calls target's method by name, with the optional argument. Without
	/// one the button has no listener, and the caller keeps only its GameObject. Program.click
	/// walks up from a clicked child, so clicking BuyLabel reaches Buy.
	/// </summary>
	static GameObject button(string name, GameObject parent, Object target = null, string method = null, object argument = null) {
		Button button = add<Button>(name, parent);
		if(target != null) {
			button.onClick.AddPersistentListener(target, method, argument);
		}
		return button.gameObject;
	}

	/// <summary>
	/// The copies share one name, so Program.find's n picks among them: "click Star 2" gets the
	/// second active Star.
	/// </summary>
	static GameObject[] makeMany(int count, string name, GameObject parent) {
		return Enumerable.Range(0, count).Select(i => make(name, parent)).ToArray();
	}

	//Its element is an inactive child of the table
	static UIDynamicTable table(string name, GameObject parent, string elementName, int number = 0) {
		UIDynamicTable table = add<UIDynamicTable>(name, parent);
		table.number = number;
		// UIDynamicTable.refresh clones this template and activates the copies, so only the copies
		// show. With number left at 0, no copies are made.
		table.element = make(elementName, table.gameObject, false);
		return table;
	}

	/// <summary>
	/// Every spot sits on the z axis at x 0, CheckPoint at z 20 and ParkingPlace at z 40. The
	/// AlphaCollector lets Program.show hide a spot whose alpha is 0.
	/// </summary>
	static void spot(string name, GameObject level, ParkingSpot.ParkingSpotType type, float z) {
		ParkingSpot spot = add<ParkingSpot>(name, level);
		spot.type = type;
		spot.transform.position = new Vector3(0, 0, z);
		spot.gameObject.AddComponent<AlphaCollector>();
		spot.focusGameObject = make("Focus", spot.gameObject);
		spot.disabledGameObject = make("Disabled", spot.gameObject);
	}

	/// <summary>
	/// The same four names recur under the fail, complete and pause panels. Which one a click finds
	/// depends on which panel is active.
	/// </summary>
	static void gameButtons(GameObject panel, GameHud hud) {
		button("Restart", panel, hud, "restartClick");
		button("Menu", panel, hud, "menuClick");
		button("Levels", panel, hud, "levelClick");
		button("Garage", panel, hud, "garageClick");
	}

	/// <summary>
	/// Builds the UI tree under UserInterface, plus separate root objects: the world, traffic and
	/// the store.
	/// </summary>
	static void gameScene() {
		UserInterface ui = add<UserInterface>("UserInterface", null);
		GameObject root = ui.gameObject;
		ui.audioListener = root.AddComponent<AudioListener>();
		// One flag, so flagSprites has index 0 only, the saved language 0.
		ui.flagSprites = new[] { new Sprite { name = "FlagEnglish" } };

		//The game's world: levels in 3 maps of 8, the player's 14 cars
		GameObject world = make("GameContainer", null, false);
		PlayerCar playerCar = add<PlayerCar>("PlayerCar", world);
		// Fourteen cars, the same count as DataManager's CARS. Each gets a VehicleController so
		// GameController can drive the current skin and show can print its position.
		playerCar.cars = Enumerable.Range(0, 14).Select(i => add<CarSkinElement>("Car", playerCar.gameObject)).ToArray();
		foreach(CarSkinElement car in playerCar.cars) {
			car.gameObject.AddComponent<VehicleController>();
		}
		LevelContainer levels = add<LevelContainer>("LevelContainer", world);
		// Three maps of eight levels, 24 slots in all, matching DataManager's PACKS * LEVELS.
		levels.mapObjects = new GameObject[3];
		levels.levelArray = new LevelClass[24];
		for(int pack = 0; pack < 3; pack++) {
			levels.mapObjects[pack] = make("Map" + (pack + 1), levels.gameObject);
			GameObject mapLevels = make("Levels", levels.mapObjects[pack]);
			for(int i = 0; i < 8; i++) {
				// The slot is pack * 8 + i, the formula of DataManager.getLevelNormal: map 2's
				// Level3 has pack 1 and i 2, which gives slot 10. Names restart at Level1 in each
				// map.
				LevelClass level = levels.levelArray[pack * 8 + i] = add<LevelClass>("Level" + (i + 1), mapLevels);
				level.timeLevelValue = 10f;
				level.startPoint = make("Start", level.gameObject);
				spot("CheckPoint", level.gameObject, ParkingSpot.ParkingSpotType.CheckPoint, 20f);
				spot("ParkingPlace", level.gameObject, ParkingSpot.ParkingSpotType.ParkingPlace, 40f);
			}
		}
		// The arrow prefab is an inactive root object, not part of the world.
		add<ParkingManager>("ParkingManager", world).arrowCarPrefab = make("Arrow", null, false);
		GameController controller = add<GameController>("GameController", world);
		GameObject police = add<PoliceCarContainer>("PoliceCars", world).gameObject;
		add<PoliceCar>("PoliceCar", police);
		add<PoliceCar>("PoliceCar", police);

		//Screens
		Titlescreen title = add<Titlescreen>("Titlescreen", root);
		title.menuPanel = make("MenuPanel", title.gameObject, false);

		// The Garage screen and its GarageObject both start inactive; the GarageObject is a root
		// object, not a child of the screen.
		Garage garage = add<Garage>("Garage", root, false);
		garage.garageObject = make("GarageObject", null, false);
		garage.playerCar = playerCar;
		GameObject garageMenu = garage.menuPanel = make("GarageMenu", garage.gameObject, false);
		// Left, Right, Buy and Play get no listener here; Garage holds their objects.
		garage.leftButton = button("Left", garageMenu);
		garage.rightButton = button("Right", garageMenu);
		garage.buyButton = button("Buy", garageMenu);
		garage.buyLabel = text("BuyLabel", garage.buyButton);
		garage.playButton = button("Play", garageMenu);
		garage.speedFill = add<Image>("SpeedFill", garageMenu);
		garage.nosFill = add<Image>("NosFill", garageMenu);
		garage.handlingFill = add<Image>("HandlingFill", garageMenu);
		garage.specialHudLife = make("SpecialLife", garageMenu);
		garage.specialTextLife = text("LifeBonus", garage.specialHudLife).gameObject;
		garage.specialHudTime = make("SpecialTime", garageMenu);
		garage.specialTextTime = text("TimeBonus", garage.specialHudTime).gameObject;

		// GameHud starts inactive. Its Hud child is active, so the Hud shows once GameHud is
		// turned on.
		GameHud hud = add<GameHud>("GameHud", root, false);
		GameObject hudObject = hud.gameObject;
		hud.gameContainer = world;
		hud.playerCar = playerCar;
		hud.hudPanel = make("Hud", hudObject);
		hud.heartLabel = text("Lives", hud.hudPanel);
		hud.timeLabel = text("Time", hud.hudPanel);
		hud.starsObjects = makeMany(3, "Star", hud.hudPanel);
		hud.parkingBar = add<ParkingBar>("ParkingBar", hud.hudPanel);
		hud.parkingBar.countDownObject = make("CountDown", hud.parkingBar.gameObject);
		hud.parkingBar.progressBar = add<Slider>("Progress", hud.parkingBar.gameObject);
		hud.parkingBar.timerLabel = text("Timer", hud.parkingBar.gameObject);
		GameObject controls = make("Controls", hud.hudPanel);
		// The order is the saved index. steerType 0 is Arrows and 1 is Wheel; steerPosition 0 is
		// left and 1 is right. GameController.mUpdate keeps only the indexed one on.
		controller.steerControls = new[] { make("Arrows", controls), make("Wheel", controls) };
		controller.steerPositions = new[] { make("SteerLeft", controls), make("SteerRight", controls) };

		FailPanel fail = add<FailPanel>("FailPanel", hudObject, false);
		hud.failPanel = fail.gameObject;
		fail.titleLabel = text("Title", hud.failPanel);
		fail.timeTargetLabel = text("TargetTime", hud.failPanel);
		fail.continueButton = button("ContinueFromFail", hud.failPanel, hud, "clickContinueFromFail");
		// HitContinuePanel sits on the fail panel itself, and its adsButton is ContinueForFree.
		hud.failPanel.AddComponent<HitContinuePanel>().adsButton = button("ContinueForFree", hud.failPanel, hud, "clickContinueForFree");
		gameButtons(hud.failPanel, hud);

		CompletePanel complete = add<CompletePanel>("CompletePanel", hudObject, false);
		hud.completePanel = complete.gameObject;
		complete.timeTargetLabel = text("TargetTime", hud.completePanel);
		complete.timeMissionLabel = text("MissionTime", hud.completePanel);
		complete.rewardObject = make("Reward", hud.completePanel);
		complete.rewardLabel = text("RewardLabel", complete.rewardObject);
		complete.tweenStars = makeMany(3, "Star", hud.completePanel);
		complete.continueButton = button("Continue", hud.completePanel, hud, "clickContinueFromWin");
		gameButtons(hud.completePanel, hud);

		GameObject pause = add<PausePanel>("PausePanel", hudObject, false).gameObject;
		// The pause panel is the argument, so goToPanel opens it over the Hud and records it.
		// Resume's setPanelEnabled then closes every panel so recorded.
		button("Pause", hud.hudPanel, ui, "goToPanel", pause);
		button("Resume", pause, ui, "setPanelEnabled");
		button("Abandon", pause, hud, "clickAbandonLevel");
		gameButtons(pause, hud);
		// The order must follow ScreenName (Titlescreen 0, Garage 1, Game 2), because changeScreen
		// indexes this array by the enum's value.
		ui.screens = new[] { title.gameObject, garage.gameObject, hudObject };

		//Panels over the screens
		LevelSelect levelSelect = add<LevelSelect>("LevelSelect", root, false);
		ui.levelSelect = levelSelect.gameObject;
		levelSelect.packsObject = make("Packs", ui.levelSelect);
		levelSelect.packsTable = table("PacksTable", levelSelect.packsObject, "PackButton");
		GameObject packElement = levelSelect.packsTable.element;
		// The template gets its Button before the row script, so every cloned row is clickable
		// through Program.click's walk up from its Title.
		packElement.AddComponent<Button>();
		PackButton packButton = packElement.AddComponent<PackButton>();
		packButton.title = text("Title", packElement);
		packButton.locked = new[] { make("Locked", packElement) };
		packButton.free = new[] { make("Free", packElement) };
		levelSelect.levelsObject = make("Levels", ui.levelSelect);
		levelSelect.levelsTable = table("LevelsTable", levelSelect.levelsObject, "LevelButton");
		GameObject levelElement = levelSelect.levelsTable.element;
		levelElement.AddComponent<Button>();
		LevelButton levelButton = levelElement.AddComponent<LevelButton>();
		levelButton.title = text("Title", levelElement);
		levelButton.locked = new[] { make("Locked", levelElement) };
		levelButton.free = new[] { make("Free", levelElement) };
		// A table nested in the template: each cloned level row has its own Stars table of 3.
		levelButton.stars = table("Stars", levelElement, "Star", 3);
		// Each star shows its On or its Off child through CustomToggleElements.value.
		CustomToggleElements star = levelButton.stars.element.AddComponent<CustomToggleElements>();
		star.onObject = make("On", star.gameObject);
		star.offObject = make("Off", star.gameObject);
		levelButton.unlockButton = make("UnlockButton", levelElement, false);
		button("Back", levelSelect.levelsObject, levelSelect, "backToPanels");
		// Each panel's Close calls setPanelEnabled, which closes every panel opened through
		// goToPanel, not only this one.
		button("Close", ui.levelSelect, ui, "setPanelEnabled");

		StorePanel store = add<StorePanel>("StorePanel", root, false);
		ui.storePanel = store.gameObject;
		store.buttonsDiamondsTable = table("Items", ui.storePanel, "StoreItem");
		GameObject item = store.buttonsDiamondsTable.element;
		item.AddComponent<Button>();
		ItemButtonStore itemButton = item.AddComponent<ItemButtonStore>();
		itemButton.currencyLabel = text("Amount", item);
		itemButton.localPriceLabel = text("Price", item);
		// The icon's ImageArray swaps the Image sprite by index, and the four sprites below allow
		// indexes 0 to 3.
		itemButton.icon = add<Image>("Icon", item).gameObject.AddComponent<ImageArray>();
		itemButton.icon.sprites = Enumerable.Range(0, 4).Select(i => new Sprite { name = "DiamondsIcon" + i }).ToArray();
		itemButton.bottomText = make("BottomText", item);
		itemButton.videoText = make("VideoText", item);
		store.removeAdsLabel = make("RemoveAds", ui.storePanel);
		button("RestorePurchases", ui.storePanel, store, "resetTransactions");
		button("Close", ui.storePanel, ui, "setPanelEnabled");

		Settings settings = add<Settings>("Settings", root, false);
		GameObject settingsObject = settings.gameObject;
		settings.musicToggle = add<Toggle>("Music", settingsObject);
		settings.soundToggle = add<Toggle>("Sound", settingsObject);
		settings.controlToggles = new[] { add<Toggle>("ControlArrows", settingsObject), add<Toggle>("ControlWheel", settingsObject) };
		settings.positionToggles = new[] { add<Toggle>("PositionLeft", settingsObject), add<Toggle>("PositionRight", settingsObject) };
		// Program's slide command sets this slider's value and then runs one frame.
		settings.sensitivityControl = add<Slider>("Sensitivity", settingsObject);
		settings.languageButton = add<SimpleContainerButton>("Language", settingsObject);
		settings.languageButton.icon = add<Image>("Flag", settings.languageButton.gameObject);
		settings.languageButton.title = text("LanguageName", settings.languageButton.gameObject);
		button("ResetProgress", settingsObject, settings, "resetProgress");
		button("Close", settingsObject, ui, "setPanelEnabled");
		// A second object named SettingsButton, this one in the pause panel. The two differ only
		// by which is active and by n.
		button("SettingsButton", pause, ui, "goToPanel", settingsObject);

		TutorialPanel tutorial = add<TutorialPanel>("TutorialPanel", root, false);
		ButtonSimpleUrl moreGames = add<ButtonSimpleUrl>("MoreGames", tutorial.gameObject);
		moreGames.url = "https://example.com/more-games";
		tutorial.moreGamesObject = moreGames.gameObject;
		tutorial.moreGamesObject2 = make("MoreGamesCobrand", tutorial.gameObject);
		button("Exit", tutorial.gameObject, tutorial, "clickExit");

		// The title menu opens each panel over the current screen by passing that panel to
		// goToPanel.
		button("LevelSelectButton", title.menuPanel, ui, "goToPanel", ui.levelSelect);
		button("StoreButton", title.menuPanel, ui, "goToPanel", ui.storePanel);
		button("SettingsButton", title.menuPanel, ui, "goToPanel", settingsObject);
		button("TutorialButton", title.menuPanel, ui, "goToPanel", tutorial.gameObject);
		CurrencyPanel currency = add<CurrencyPanel>("CurrencyPanel", root);
		currency.coinsLabel = text("Diamonds", currency.gameObject);

		//Traffic: one car that follows its agent round one track, on every pack's map
		TrafficManager traffic = add<TrafficManager>("TrafficManager", null);
		WayPoints track = add<WayPoints>("Track", traffic.gameObject);
		// Four way points at the corners of a 30 by 30 square, from x 60 to 90 and z 0 to 30.
		track.wayPoints = new[] { new Vector3(60, 0, 30), new Vector3(90, 0, 30), new Vector3(90, 0, 0), new Vector3(60, 0, 0) }.Select(position => {
			GameObject wayPoint = make("WayPoint", track.gameObject);
			wayPoint.transform.position = position;
			return wayPoint.transform;
		}).ToArray();
		TrafficAI trafficCar = add<TrafficAI>("TrafficCar", traffic.gameObject);
		// The car starts on the last way point, (60, 0, 0).
		trafficCar.transform.position = new Vector3(60, 0, 0);
		// The telemetry watches the car's own VehicleController.
		trafficCar.gameObject.AddComponent<VehicleTelemetry>().target = trafficCar.gameObject.AddComponent<VehicleController>();
		trafficCar.gameObject.AddComponent<Renderer>();
		FrontDetection front = add<FrontDetection>("FrontDetection", trafficCar.gameObject);
		front.truck = trafficCar.gameObject;
		trafficCar.frontDetection = front.gameObject;
		// The agent is a sibling under TrafficManager, not a child of the car. It starts at the
		// car's position and links back to the car.
		trafficCar.agent = add<Agent>("Agent", traffic.gameObject);
		trafficCar.agent.gameObject.AddComponent<NavMeshAgent>();
		trafficCar.agent.transform.position = trafficCar.transform.position;
		trafficCar.agent.car = trafficCar;
		// All three maps share the same single track and car objects.
		traffic.maps = Enumerable.Range(0, 3).Select(i => new Map { tracks = new[] { track }, cars = new[] { trafficCar.gameObject } }).ToArray();

		StoreManager storeManager = add<StoreManager>("StoreManager", null);
		// The popup starts inactive and serves as a template: StoreManager activates a copy of it,
		// with its Message and Cancel, when a purchase fails.
		PurchaseFailed purchaseFailed = add<PurchaseFailed>("PurchaseFailed", null, false);
		text("Message", purchaseFailed.gameObject).text = "Purchase failed";
		button("Cancel", purchaseFailed.gameObject, purchaseFailed, "clickCancel");
		storeManager.purchaseFailedPopup = purchaseFailed.gameObject;
	}
}
