/*
 * Checks the game's rules by setting saved data directly or replaying input commands (clicks, axis
 * values, frame waits, collisions). Each test then asserts on the saved data, the HUD values and
 * which named objects exist.
 */
using Xunit;

//The rules that the jobs rest on
public class RuleTests : GameTest {

	[Fact]
	public void levelsOpenInTurnAndAPackOpensWithAStarInThePreviousOne() {
		Assert.True(data.isLevelActive(0, 0));
		Assert.False(data.isLevelActive(0, 1));
		Assert.False(data.isPackActive(1));
		// One completed level opens the next level and pack 1, but not pack 1's first level or
		// pack 2.
		data.levelComplete(1);
		Assert.True(data.isLevelActive(0, 1));
		Assert.True(data.isPackActive(1));
		Assert.False(data.isLevelActive(1, 0));
		Assert.False(data.isPackActive(2));
		Assert.False(data.isLevelActive(0, 8));
		// Level 7 is the last in a pack, so the next level is the first level of pack 1.
		data.currentLevel = 7;
		data.setNextLevel();
		Assert.Equal((1, 0), (data.currentPack, data.currentLevel));
	}

	[Fact]
	public void starsGoByTimeTheBestIsKeptAndAContinuedLevelHasNoThree() {
		toGarage();
		// A win at 70 gives 2 stars and a win at 170 gives 1, but the saved count stays at the
		// best, 2.
		winLevel(70);
		Assert.Equal(2, GameHud.Instance.finalStars);
		play("click Garage");
		winLevel(170);
		Assert.Equal(1, GameHud.Instance.finalStars);
		Assert.Equal(2, data.persistentObject.starsLevels[0]);
		// The third collision ends the run, and after a free continue a fast win still gives only
		// 2 stars.
		play("click Garage", "click Play", "axis Vertical 0.1", "frames 1", "collide Car", "collide Car", "collide Car", "click ContinueForFree");
		winLevel();
		Assert.Equal(2, GameHud.Instance.finalStars);
	}

	[Fact]
	public void theRewardIsGivenOnceALevelAndTheLastLevelEndsTheGame() {
		toGarage();
		winLevel();
		play("click Garage");
		// A second win of the same level shows no reward, so the diamonds stay at 50.
		winLevel();
		Assert.Null(find("Reward"));
		Assert.Equal(50, data.persistentObject.diamonds);
		// A star in each of the first 23 levels opens pack 3.
		for(int i = 0; i < 23; i++) {
			data.persistentObject.starsLevels[i] = 1;
		}
		play("click Menu", "click LevelSelectButton", "click PackButton 3", "frames 6", "click LevelButton 8");
		winLevel();
		Assert.Equal("Congratulation, you finished the game!", text("TargetTime"));
		Assert.Null(find("Continue"));
		Assert.Equal(200, data.persistentObject.diamonds);
	}

	[Fact]
	public void aContinueGivesBackTheLivesWithTheCarBonusAndTenSeconds() {
		data.persistentObject.boughtCars[5] = true;
		toGarage();
		play("click Right", "click Right", "click Right", "click Right", "click Right", "click Play", "axis Vertical 0.001", "frames 150");
		play("collide Car", "collide Car", "collide Car");
		Assert.Null(find("FailPanel"));
		// The three earlier collisions leave the run going, and this fourth one fails it.
		play("collide Car");
		float levelTime = GameHud.Instance.levelTime;
		play("click ContinueForFree");
		Assert.Equal("4", text("Lives"));
		// The level timer drops by 10 seconds, with 0.2 seconds allowed for frame time.
		Assert.InRange(GameHud.Instance.levelTime, levelTime - 10f, levelTime - 9.8f);
	}

	[Fact]
	public void aPaidPackAddsItsDiamondsAndMarksAPayingUser() {
		UM_InAppPurchaseManager.Instance.paid = true;
		play("click StoreButton", "click StoreItem 3");
		// Item 3 adds 500 diamonds and removes the RemoveAds button.
		Assert.Equal(500, data.persistentObject.diamonds);
		Assert.Null(find("PurchaseFailed"));
		Assert.Null(find("RemoveAds"));
	}

	[Fact]
	public void aCobrandBuildShowsItsOwnMoreGames() {
		CustomUnitySingletonPersistent<WebManager>.Instance.cobrand = WebManager.Cobrands.y8;
		play("click TutorialButton");
		Assert.Null(find("MoreGames"));
		Assert.NotNull(find("MoreGamesCobrand"));
	}
}
