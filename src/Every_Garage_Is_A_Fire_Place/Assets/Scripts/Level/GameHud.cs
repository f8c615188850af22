/*
 * Runs the in-level HUD and the state machine of a round. Enabling it resets the timer, health and
 * stars, activates the chosen map and level, calls the level's initialize to set its time limits,
 * and respawns traffic. Each frame, Update shows the remaining time and earned stars and moves
 * between the Init, Game and Pause states from player input and HUD visibility. While playing, it
 * also advances the timer and drives the level's mUpdate. The level reports back through
 * closeToPark, winGame and hitCheckPoint, and collisions arrive through onPlayerCollision. The
 * fail, continue, win and navigation buttons end or resume the round.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GameHud : CustomUnitySingleton<GameHud> {

	public GameObject hudPanel;
	public GameObject gameContainer;
	public GameObject tutorialPanel;
	public GameObject failPanel;
	public GameObject completePanel;
	public ParkingBar parkingBar;
	public Text heartLabel;
	public GameObject[] starsObjects;
	public PlayerCar playerCar;
	//time
	public Text timeLabel;
	/// <summary>
	/// Seconds taken off the elapsed time when a round lost by crashing is continued.
	/// </summary>
	const int BONUS_TIME = 10;

	/// <summary>
	/// Reason the round failed: 0 when health runs out, 1 when time is over. FailPanel uses it to
	/// index its title strings.
	/// </summary>
	internal int failReasonIndex = 0;
	internal LevelClass currentLevel;

	//real time level
	internal float levelTime = 0.0f;
	internal ParkingState currentState = ParkingState.Init;
	internal int health;
	
	//Flag to check if the game has continued or not
	bool hasGameContinued = false;
	
	void OnEnable() {
		// Hides every child panel first, so only the panels set up below are visible at round
		// start.
		for (int i=0;i<transform.childCount;i++)
		{
			transform.GetChild(i).gameObject.SetActive(false);
		}

		UserInterface.Instance.setPanelEnabled();
		UserInterface.Instance.setBasePanel(hudPanel);

		parkingBar.gameObject.SetActive(false);
		
		gameContainer.SetActive(true);
		
		//Analytics
		AnalyticsManager.Instance.levelEvent("LevelStart", -1);
		
		hasGameContinued = false;
		
		levelTime = 0.0f;
		currentState = ParkingState.Init;
		// The level is fetched and initialized here, before Update runs, because Update reads its
		// timeLevel array. initialize rebuilds that array from the current car's time bonus.
		currentLevel = LevelContainer.Instance.currentLevel;
		LevelContainer.Instance.setActiveMap(currentLevel.mapObject);
		LevelContainer.Instance.setActiveLevel(DataManager.Instance.currentLevelNormal);
		
		currentLevel.initialize();
		if(EVP.TrafficManager.hasInstance) {
			EVP.TrafficManager.Instance.respawnCars();
		}

		foreach(GameObject go in starsObjects) {
			go.SetActive(false);
		}
		
		// Health restarts from DataManager.maxHealth each round, and onPlayerCollision counts it
		// down.
		health = DataManager.Instance.maxHealth;
		heartLabel.text = health.ToString();

		//play game intro show admob interstial
		if(PersistentLocalSingleton<GlobalAdManager>.Instance.hasInterstitial()) {
			PersistentLocalSingleton<GlobalAdManager>.Instance.showInterstitial(0, "garage_to_game");
		}
	}
	
	private void OnDisable()
	{
		StopAllCoroutines();
		if(gameContainer != null)
			gameContainer.SetActive(false);
	}

	public void endTutorial() {
	}
	
	public void startGame() {
		currentState = ParkingState.Game;
	}

	private void Update() {
		// Shows the time left until the hard limit timeLevel[2], the point at which the round
		// fails.
		timeLabel.text = UtilParking.FormatSeconds(currentLevel.timeLevel[2] - levelTime);
		//stars
		for(int i = 0; i < starsObjects.Length; i++) {
			Utils.setVisibleTween(starsObjects[i], i < finalStars);
		}
		
		// Init waits for throttle or reverse input, so the clock starts only once the player
		// moves.
		if(currentState == ParkingState.Init) {
			if(GameController.Instance.throttle > 0f || GameController.Instance.reverse > 0) {
				currentState = ParkingState.Game;
			}
		}
		
		// Any other panel covering the HUD pauses the round; the next check resumes it once the
		// HUD is active again.
		if(currentState == ParkingState.Game && !UserInterface.Instance.isPanelActive(hudPanel)) {
			currentState = ParkingState.Pause;
		}
		
		if(currentState == ParkingState.Pause && UserInterface.Instance.isPanelActive(hudPanel)) {
			currentState = ParkingState.Game;
		}
		
		// The clock stops while the car is in a parking countdown. When it reaches timeLevel[2],
		// the round fails with reason 1.
		if(currentState == ParkingState.Game && !currentLevel.isParking) {
			levelTime += Time.deltaTime;
			if(levelTime >= currentLevel.timeLevel[2]) {
				setContinueFailPanel(1);
			}
		}

		// Checked after the timer, so a timeout in this frame has already set End and blocks the
		// level update. Checkpoints and parking are frozen in Init, Pause and End.
		if(currentState == ParkingState.Game)
			currentLevel.mUpdate();
		
	}

	/// <summary>
	/// value runs from 0 for a perfect park to 1 for far away. The bar fills inversely and is
	/// tween-hidden once value reaches 0.9, and the countdown label shows winTime rounded, so 5.6
	/// reads 6.
	/// </summary>
	public void closeToPark(float value, bool isParking, float winTime) {
		
		parkingBar.gameObject.SetActive(true);
		
		Utils.setActiveTween(parkingBar.gameObject, value < 0.9f, true);
		
		parkingBar.progressBar.value = 1f - value;
		parkingBar.countDownObject.SetActive(isParking);
		parkingBar.timerLabel.text = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localizedText("WaitKey") + " " + Mathf.RoundToInt(winTime);
	}
	
	/// <summary>
	/// Three stars need a time under timeLevel[0] and no continue, two need a time under
	/// timeLevel[1], and anything else gets one. With timeLevel {65, 75, 85}, 70 seconds gives two
	/// stars, and a continued round scores at most two.
	/// </summary>
	public int finalStars {
		get {
			return (levelTime < currentLevel.timeLevel[0] && !hasGameContinued) ? 3 : ( (levelTime < currentLevel.timeLevel[1]) ? 2 : 1);
		}
	}
	
	public enum ParkingState {
		Pause,
		Init,
		Game,
		End
	}

	/// <summary>
	/// The health &gt; 0 guard keeps health from going negative and stops the fail panel from being
	/// requested twice.
	/// </summary>
	public void onPlayerCollision() {
		if(this.health > 0) {
			this.health--;
			heartLabel.text = this.health.ToString(); 
			if(this.health == 0) {
				setContinueFailPanel(0);
			}
		}
	}

	/// <summary>
	/// Setting End first halts the clock and the level updates. The fail panel opens only in the
	/// callback after the base panel is cleared, following an interstitial.
	/// </summary>
	public void setContinueFailPanel(int reason) {
		failReasonIndex = reason;
		currentState = ParkingState.End;

		UserInterface.Instance.setNewBasePanel(null, delegate() {
			PersistentLocalSingleton<GlobalAdManager>.Instance.showInterstitial("loose");
			UserInterface.Instance.setNewBasePanel(failPanel);
		});
	}
	
	public void clickAbandonLevel() {
		currentState = ParkingState.End;
		
		
		UserInterface.Instance.setNewBasePanel(null, delegate() {
			PersistentLocalSingleton<GlobalAdManager>.Instance.showInterstitial("loose");
			Utils.playTween(failPanel, true);
		});
	}
	
	/// <summary>
	/// The round is reset before the video plays, and the ad callback then switches straight to
	/// Game and restores the HUD.
	/// </summary>
	public void clickContinueForFree() {
		
		continueLevelFromFail();

		PersistentLocalSingleton<GlobalAdManager>.Instance.showVideoAds(delegate() {
			AnalyticsManager.Instance.levelEvent("LevelContinueWithAds", -1);
			currentState = ParkingState.Game;
			UserInterface.Instance.setNewBasePanel(hudPanel);
		}, "video");
		
	}

	/// <summary>
	/// A timeout continue restarts the clock at zero, while a crash continue rewinds by BONUS_TIME:
	/// 25 s becomes 15 and 7 s becomes 0. The state returns to Init so play waits for input, and
	/// hasGameContinued rules out three stars.
	/// </summary>
	public void continueLevelFromFail() {
		if(failReasonIndex == 1) {
			levelTime = 0f;
		} else {
			levelTime = (levelTime >= BONUS_TIME) ? (levelTime-BONUS_TIME) : 0.0f;
		}
		
		health = DataManager.Instance.maxHealth;
		heartLabel.text = health.ToString();
		currentState = ParkingState.Init;
		hasGameContinued = true;
		
		failPanel.SetActive(false);
		hudPanel.SetActive(true);
	}
	
	/// <summary>
	/// End is set before finalStars is read, which freezes the clock, so analytics and saved
	/// progress record the same star count.
	/// </summary>
	public void winGame() {
		currentState = ParkingState.End;
		AnalyticsManager.Instance.levelEvent("LevelWin", finalStars);
		DataManager.Instance.levelComplete(finalStars);
		
		UserInterface.Instance.setNewBasePanel(null, delegate() {
			PersistentLocalSingleton<GlobalAdManager>.Instance.showInterstitial("win");
			Utils.playTween(completePanel, true);
		});
	}

	public void restartClick() {
		
		parkingBar.gameObject.SetActive(false);
		
		UserInterface.Instance.changeScreen(ScreenName.Game, null, delegate () {
			PersistentLocalSingleton<GlobalAdManager>.Instance.showInterstitial("game_restart");
		});
	}

	public void clickContinueFromWin() {
		DataManager.Instance.setNextLevel();
		UserInterface.Instance.changeScreen(ScreenName.Garage, null, delegate () { });
	}

	/// <summary>
	/// After the video, the level is recorded as complete with one star and the garage opens.
	/// </summary>
	public void clickContinueFromFail() {
		
		currentState = ParkingState.End;
		hudPanel.SetActive(false);
		
		PersistentLocalSingleton<GlobalAdManager>.Instance.showVideoAds(delegate() {
			print("Fail ads continue end!!!");
			DataManager.Instance.levelComplete(1);
			AnalyticsManager.Instance.levelEvent("LevelContinueFromLose", finalStars);
			UserInterface.Instance.changeScreen(ScreenName.Garage, null, null);
		}, "video");
	}
	
	/// <summary>
	/// Like the menu and garage clicks, this resets the state to Init before leaving the screen.
	/// </summary>
	public void levelClick() {
		currentState = ParkingState.Init;
		UserInterface.Instance.changeScreen(ScreenName.Titlescreen, UserInterface.Instance.levelSelect, delegate () { });
	}
	
	public void menuClick() {
		currentState = ParkingState.Init;
		UserInterface.Instance.changeScreen(ScreenName.Titlescreen, null, delegate () {
			PersistentLocalSingleton<GlobalAdManager>.Instance.showInterstitial(0, "game_to_menu");
		});
	}

	public void garageClick() {
		currentState = ParkingState.Init;
		UserInterface.Instance.changeScreen(ScreenName.Garage, null, delegate () { });
	}
	
	public void resetProgress() {
		DataManager.Instance.resetProgress();
	}

	public void hitCheckPoint() {
	}

}
