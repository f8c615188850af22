using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

//One test a job
public class JobTests : GameTest {

	[Fact]
	public void startOpensTheTitleMenuAndShowsTheOwnAdToAReturningPlayer() {
		Assert.NotNull(find("MenuPanel"));
		Assert.Null(find("Preloader"));
		Assert.DoesNotContain("Ad: own games", log.ToString());
		play("quit");
		restart();
		Assert.Contains("Ad: own games", log.ToString());
	}

	[Fact]
	public void levelSelectListsPacksAndLevelsAndAVideoUnlocksALockedLevel() {
		data.persistentObject.starsLevels[0] = 2;
		play("click LevelSelectButton");
		Assert.True(shows(find("PackButton", 2), "Free"));
		Assert.True(shows(find("PackButton", 3), "Locked"));
		play("click PackButton 1", "frames 6");
		Assert.Equal(2, find("LevelButton", 1).GetComponentsInChildren<Transform>().Count(t => t.name == "On"));
		Assert.True(shows(find("LevelButton", 3), "Locked"));
		Assert.False(shows(find("LevelButton", 2), "UnlockButton"));
		play("click LevelButton 4");
		Assert.NotNull(find("LevelsTable"));
		play("click UnlockButton");
		Assert.True(data.isLevelActive(0, 2));
		data.persistentObject.starsLevels[7] = 1;
		play("frames 6", "click PackButton 2", "frames 6");
		Assert.False(shows(find("LevelButton", 1), "UnlockButton"));
		play("click Close", "click LevelSelectButton", "click PackButton 1", "frames 6", "click LevelButton 3");
		Assert.NotNull(find("GarageMenu"));
	}

	[Fact]
	public void garageBrowsesTheCarsAndBuysOneWithDiamondsOrOpensTheStore() {
		toGarage();
		Assert.Null(find("Left"));
		play("click Right");
		Assert.Equal("Buy for 100", text("BuyLabel"));
		Assert.Null(find("Play"));
		play("click Buy");
		Assert.NotNull(find("StorePanel"));
		play("click Close");
		data.persistentObject.diamonds = 150;
		play("click Buy");
		Assert.Equal(50, data.persistentObject.diamonds);
		play("click Right", "click Right", "click Right", "click Right");
		Assert.Equal("+1", text("LifeBonus"));
		Assert.Equal(0.9f * 5 / 13 + 0.1f, find("SpeedFill").transform.localScale.x, 3);
		Assert.Null(find("TimeBonus"));
		play("click Left", "click Left", "click Left", "click Left", "click Play");
		Assert.Equal(1, data.currentCar);
		Assert.NotNull(find("Hud"));
	}

	[Fact]
	public void parkingPastTheCheckpointForFiveSecondsWinsTheLevel() {
		toGarage();
		play("click Play", "axis Vertical 0.5", "frames 25");
		Assert.Null(find("CheckPoint"));
		Assert.True(shows(find("ParkingPlace"), "Focus"));
		play("frames 14", "axis Vertical 0", "frames 50");
		Assert.Null(find("CompletePanel"));
		play("frames 2");
		Assert.Equal("MISSION TIME 00:03:89", text("MissionTime"));
		Assert.Equal("REWARD 50", text("RewardLabel"));
		Assert.Equal(50, data.persistentObject.diamonds);
		Assert.Equal(3, data.persistentObject.starsLevels[0]);
		Assert.True(data.isLevelActive(0, 1));
		play("click Continue");
		Assert.Equal(1, data.currentLevel);
		Assert.NotNull(find("GarageMenu"));
	}

	[Fact]
	public void crashesAndTimeOverFailAndVideosGoOn() {
		toGarage();
		play("click Play", "axis Vertical 0.1", "frames 1", "axis Vertical 0", "collide Car", "collide Car");
		Assert.Equal("1", text("Lives"));
		play("collide Car");
		Assert.Equal("You crashed!", text("Title"));
		play("click ContinueForFree");
		Assert.Equal("3", text("Lives"));
		play("frames 300");
		Assert.Equal("Time over!", text("Title"));
		play("click ContinueForFree");
		Assert.Equal("00:30:00", text("Time"));
		play("frames 300", "click ContinueFromFail");
		Assert.Equal(1, data.persistentObject.starsLevels[0]);
		Assert.NotNull(find("GarageMenu"));
	}

	[Fact]
	public void theGameButtonsAndAPanelOverTheHudPauseTheClock() {
		toGarage();
		play("click Play", "axis Vertical 0.1", "frames 10", "click Pause");
		string time = text("Time");
		play("frames 20");
		Assert.Equal(time, text("Time"));
		play("click Resume", "frames 1");
		Assert.NotEqual(time, text("Time"));
		play("click Pause", "click Abandon");
		Assert.NotNull(find("FailPanel"));
		play("click Restart");
		Assert.Equal("00:30:00", text("Time"));
		play("click Pause", "click Garage", "click Play", "click Pause", "click Levels");
		Assert.NotNull(find("PacksTable"));
		play("click Close", "click LevelButton 1", "click Play", "click Pause", "click Menu");
		Assert.NotNull(find("MenuPanel"));
	}

	[Fact]
	public void storeGivesThreeFreeVideosThenWaitsAndAnUnpaidPackShowsPurchaseFailed() {
		play("click StoreButton");
		Assert.Equal("0.99 $", text("Price", 2));
		play("click StoreItem 1", "click StoreItem 1", "click StoreItem 1", "click StoreItem 1");
		Assert.Equal(60, data.persistentObject.diamonds);
		Assert.Equal("60", text("Diamonds"));
		Assert.StartsWith("WAIT FOR: ", text("Price"));
		play("click StoreItem 2");
		Assert.Equal(60, data.persistentObject.diamonds);
		Assert.NotNull(find("PurchaseFailed"));
		play("click Cancel");
		Assert.Null(find("PurchaseFailed"));
		play("click RestorePurchases");
		Assert.Contains("Store: restore purchases", log.ToString());
	}

	[Fact]
	public void settingsAreAppliedAtOnce() {
		toGarage();
		play("click Play", "click Pause", "click SettingsButton", "click Music", "click Sound", "click ControlWheel", "click PositionRight", "slide Sensitivity 0.5");
		Assert.True(find("SoundManager").GetComponent<AudioSource>().mute);
		Assert.Equal(0f, AudioListener.volume);
		Assert.NotNull(find("Wheel"));
		Assert.Null(find("Arrows"));
		Assert.NotNull(find("SteerRight"));
		Assert.Equal(0.5f, data.persistentObject.steerSensitivity);
		Assert.Equal("English", text("LanguageName"));
		Assert.Equal("FlagEnglish", find("Flag").GetComponent<Image>().sprite.name);
		data.persistentObject.starsLevels[0] = 3;
		play("click ResetProgress");
		Assert.Equal(0, data.persistentObject.starsLevels[0]);
	}

	[Fact]
	public void trafficFollowsItsTrackStopsWhenBlockedAndIsPutBack() {
		Transform car = find("TrafficCar").transform;
		play("frames 100");
		Assert.True(car.position.z > 10f);
		play("trigger FrontDetection enter");
		Vector3 blocked = car.position;
		play("frames 20");
		Assert.Equal(blocked, car.position);
		play("trigger FrontDetection exit", "trigger FrontDetection enter", "frames 40");
		Assert.NotEqual(new Vector3(60, 0, 0), car.position);
		play("frames 20");
		Assert.Equal(new Vector3(60, 0, 0), car.position);
		play("trigger FrontDetection exit", "frames 100");
		Assert.NotEqual(new Vector3(60, 0, 0), car.position);
		toGarage();
		play("click Play");
		Assert.Equal(new Vector3(60, 0, 0), car.position);
	}

	[Fact]
	public void inLevelHelpersShowWhatTheySay() {
		play("click TutorialButton", "click MoreGames");
		Assert.Null(find("MoreGamesCobrand"));
		Assert.Contains("OpenURL https://example.com/more-games", log.ToString());
		play("click Exit");
		Assert.Null(find("TutorialPanel"));
		toGarage();
		play("click Play", "frames 2");
		Assert.NotNull(find("Arrow"));
		Assert.Equal(3, Enumerable.Range(1, 3).Count(i => find("Star", i) != null));
		play("axis Vertical 0.001", "frames 110", "axis Vertical 0");
		Assert.Equal(0f, find("Star", 3).GetComponent<AlphaCollector>().alpha);
		Assert.Equal(2, find("PoliceCars").GetComponent<PoliceCarContainer>().policeCars.Count);
		play("collide Car", "collide Car", "collide Car");
		Assert.NotNull(find("ContinueForFree"));
		PersistentLocalSingleton<GlobalAdManager>.Instance.videoReady = false;
		play("frames 1");
		Assert.Null(find("ContinueForFree"));
	}

	[Fact]
	public void progressAndSettingsSurviveAQuit() {
		toGarage();
		winLevel();
		play("click Continue", "click Right", "click Pause");
		data.persistentObject.boughtCars[1] = true;
		data.unlockLevel(1, 0);
		data.persistentObject.steerType = 1;
		play("quit");
		restart();
		Assert.Equal(50, data.persistentObject.diamonds);
		Assert.Equal(3, data.persistentObject.starsLevels[0]);
		Assert.True(data.persistentObject.isRewardChecked[0]);
		Assert.True(data.persistentObject.boughtCars[1]);
		Assert.True(data.isLevelActive(1, 0));
		Assert.Equal(1, data.persistentObject.steerType);
	}

	[Fact]
	public void carSelectShowsTheNextCarRoundAndGoesToTheCity() {
		play("load CarSelect", "click ChangeCar");
		Assert.NotNull(find("Car2"));
		Assert.Null(find("Car1"));
		play("click ChangeCar", "click ChangeCar");
		Assert.NotNull(find("Car1"));
		play("click Go to City");
		Assert.Null(find("NextCar"));
		Assert.Contains("Scene MafiaCity", log.ToString());
	}

	[Fact]
	public void parkingHelpersFormatAndCompareAnglesAndShuffleTheLevels() {
		Assert.Equal("01:15:50", UtilParking.FormatSeconds(75.5f));
		Assert.Equal(10f, UtilParking.NormalizeAngleDeg(370f), 3);
		Assert.Equal(20f, UtilParking.ShortAngleDifDeg(10f, 350f), 3);
		toGarage();
		play("click Play");
		LevelClass[] levels = LevelContainer.Instance.levelArray.ToArray();
		LevelContainer.Instance.shuffleLevels();
		Assert.Same(levels[0], LevelContainer.Instance.levelArray[0]);
		Assert.Equal(levels.OrderBy(l => l.GetHashCode()), LevelContainer.Instance.levelArray.OrderBy(l => l.GetHashCode()));
	}
}
