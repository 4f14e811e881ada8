/*
 * Drives the game's scenes through the Play helper, which starts a scene with scripted steps such
 * as waits, taps, clicks and prefs and returns the lines those steps log. Each test then checks
 * the loaded scene, PlayerPrefs, object state or those lines. Static fields such as
 * JControlledCar.currentlevel and PromiseAdsManager.Instance are shared between tests, so a test
 * sets the ones a scene reads before starting it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ScreenTests
{
	[Fact]
	public void MenuButtonsOpenTheirScreens ()
	{
		Play.Start("Menu", "wait 3");
		Assert.Equal(-10.86f * Screen.width, Play.Find("SettingsBtn").guiTexture.GetScreenRect().x, 1);
		Play.Do("tap SettingsBtn");
		Assert.Equal("settingsnew", Application.loadedLevelName);
		Play.Start("Menu", "wait 3", "tap storebtn");
		Assert.Equal("Store", Application.loadedLevelName);
		Play.Start("Menu", "wait 3");
		// Two taps give one OpenURL line, so a second tap on rateUs does not open the market page
		// again.
		Assert.Single(Play.Do("tap rateUs", "tap rateUs"), l => l.StartsWith("OpenURL market://"));
		Play.Do("tap newStart");
		Assert.Equal("controlspage", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsShareAndMuteButtons ()
	{
		// Start returns the lines logged by its own steps, so the share message from tapping fb is
		// checked directly.
		Assert.Contains("Can Share now", Play.Start("settingsnew", "wait 3", "tap fb"));
		Assert.Equal(0.4f, Play.Find("mute").transform.position.x, 3);
		Play.Do("tap mute");
		// Each tap on mute flips the listener volume between 0 and 1, and after two taps
		// mute.mute1 is back to false.
		Assert.Equal(0, AudioListener.volume);
		Play.Do("tap mute");
		Assert.Equal(1, AudioListener.volume);
		Assert.False(mute.mute1);
		Play.Do("tap home");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void StoreUnlocksOwnedItemsOnceTheInventoryAnswers ()
	{
		List<string> lines = Play.Start("controlspage", "pref NoAds true", "load Store", "wait 0.2");
		Assert.Contains("GoogleIAB: billing set up", lines);
		string[] skus = Play.Asked(lines, "inventory");
		// lock1 is still shown right after the inventory request and hides only after a further
		// 0.5 second wait.
		Assert.True(Play.Find("lock1").activeInHierarchy);
		Play.Do("wait 0.5");
		Assert.False(Play.Find("lock1").activeInHierarchy);
		Assert.True(Play.Find("lock2").activeInHierarchy);
		// a store that reports the trucks already bought
		GoogleIABManager.queryInventorySucceeded(new List<GooglePurchase> { new GooglePurchase { productId = skus[1] } }, new List<GoogleSkuInfo>());
		// Reporting skus[1] as owned sets Truck5UnLocked and hides lock2 at once, while lock3
		// stays locked.
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Truck5UnLocked));
		Assert.False(Play.Find("lock2").activeInHierarchy);
		Assert.True(Play.Find("lock3").activeInHierarchy);
		Play.Do("tap home");
		Assert.Equal("controlspage", Application.loadedLevelName);
	}

	[Fact]
	public void StoreProductTapAsksForThePurchaseAndAPaidAnswerUnlocks ()
	{
		List<string> lines = Play.Start("Store", "wait 2", "tap Noads", "wait 0.6");
		// With no store present, the single purchase request fails as unpaid and the store asks
		// for the inventory again.
		Assert.Single(lines, l => l.StartsWith("GoogleIAB: purchase asked"));
		Assert.Contains("GoogleIABManager: purchase failed: unpaid: no store here", lines);
		Assert.Contains(lines, l => l.StartsWith("GoogleIAB: inventory asked"));
		Assert.True(Play.Find("lock1").activeInHierarchy);
		// Answering with the sku the purchase request named sets NoAds and hides lock1, and a
		// later tap on Noads asks for nothing.
		GoogleIABManager.purchaseSucceeded(new GooglePurchase { productId = Play.Asked(lines, "purchase")[0] });
		Assert.Equal("true", PlayerPrefs.GetString("NoAds"));
		Assert.False(Play.Find("lock1").activeInHierarchy);
		Assert.DoesNotContain(Play.Do("tap Noads", "wait 0.6"), l => l.Contains("purchase asked"));
	}

	[Fact]
	public void StoreAsksNoSecondPurchaseBeforeTheAnswer ()
	{
		string[] skus = Play.Asked(Play.Start("Store", "wait 2"), "inventory");
		// The second tap comes before any answer, so only one purchase request appears; after the
		// 0.5 second wait the trucks button asks again, for skus[1].
		Assert.Single(Play.Do("tap Noads", "tap trucks"), l => l.StartsWith("GoogleIAB: purchase asked"));
		Play.Do("wait 0.5");
		Assert.Equal(skus[1], Play.Asked(Play.Do("tap trucks"), "purchase")[0]);
	}

	[Fact]
	public void BuyButtonsAskForTheirSkuUnlessMoreGamesShows ()
	{
		List<string> lines = Play.Start("Store", "wait 0.1", "tap buy2");
		Assert.Contains("GoogleIAB: purchase asked for " + IntegerInApps.Instance.allSkus[1], lines);
		// While the more-games flag is set, buy1 asks for nothing; the finally resets this shared
		// singleton so later tests see it false.
		PromiseAdsManager.Instance.IsMoreGamesShowing = true;
		try {
			Assert.DoesNotContain(Play.Do("tap buy1"), l => l.Contains("purchase asked"));
		} finally {
			PromiseAdsManager.Instance.IsMoreGamesShowing = false;
		}
	}

	[Fact]
	public void LevelPickerOpensOnlyUnlockedLevels ()
	{
		// With the default unlocks, clicking 700 600 keeps the picker open while 250 600 opens
		// LEVEL1; the first button opens LEVEL3 only once LevelsUnlocked is 3, not at 2.
		Play.Start("levels", "wait 0.1", "click 700 600");
		Assert.Equal("levels", Application.loadedLevelName);
		Play.Do("click 250 600");
		Assert.Equal("LEVEL1", Application.loadedLevelName);
		Play.Start("controlspage", "pref LevelsUnlocked 2", "load levels", "wait 0.1", "click 700 600");
		Assert.Equal("levels", Application.loadedLevelName);
		Play.Do("pref LevelsUnlocked 3", "load levels", "wait 0.1", "click 700 600");
		Assert.Equal("LEVEL3", Application.loadedLevelName);
	}

	[Fact]
	public void LevelCompleteSavesTheMedalAndOffersTheWayOn ()
	{
		// levelcomplete reads these statics: level 4 finished in 45 seconds saves score 400 and
		// LevelsUnlocked 5, one past the level.
		JControlledCar.currentlevel = 4;
		JControlledCar.timeseconds = 45;
		Assert.Contains("ad asked for LEVEL_COMPLETE (no ad shown)", Play.Start("levelcomplete", "wait 1"));
		Assert.Equal(400, PlayerPrefs.GetInt(gameEnum.Score));
		Assert.Equal(5, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		// The Silver medal is not drawn after one second but is after a further 1.5 seconds.
		Assert.False(Play.Drawn("Silver"));
		Play.Do("wait 1.5");
		Assert.True(Play.Drawn("Silver"));
		Assert.Equal(0.6f, Play.Find("medalsilver").transform.position.x, 3);
		Assert.True(Play.OnScreen("nextlevel"));
		Assert.Contains("dialog: Rate Us / Enjoy Our Game? [Rate It Now] [Remind Me Later!] [No Thanks!]", Play.Do("tap whatsapp"));
		Play.Do("tap nextlevel");
		Assert.Equal("TruckSelection", Application.loadedLevelName);
		Assert.Equal("Level5", selectlevel.kklevelname);
		Play.Start("levelcomplete", "wait 2");
		Assert.True(Play.OnScreen("retry"));
		// Retry passes through the Loading scene before opening Level4.
		Assert.Equal(new[] { "scene Loading", "scene Level4" }, Play.Do("tap retry").FindAll(l => l.StartsWith("scene")));
		Play.Start("levelcomplete", "wait 2", "tap home");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void MedalBandsMeetAtThirtyAndAHundredAndTwentySeconds ()
	{
		Play.Level("LEVEL3");
		// Colliding truck3(Clone) with Destination after 30 seconds finishes LEVEL3, and Silver is
		// drawn 2.1 seconds later.
		Play.Do("wait 30", "collide truck3(Clone) Destination", "wait 2.1");
		Assert.True(Play.Drawn("Silver"));
		// Each pair is finish seconds and levelcomplete score: 29 gives 1000, 120 gives 400 and
		// 121 gives 200. Gamewin saves half of each, so 500, 200 and 100.
		foreach (int[] finish in new[] { new[] { 29, 1000 }, new[] { 120, 400 }, new[] { 121, 200 } }) {
			JControlledCar.timeseconds = finish[0];
			Play.Start("levelcomplete", "wait 0.1");
			Assert.Equal(finish[1], PlayerPrefs.GetInt(gameEnum.Score));
			Play.Start("Gamewin", "wait 0.1");
			Assert.Equal(finish[1] / 2, PlayerPrefs.GetInt(gameEnum.Score));
		}
	}

	[Fact]
	public void LevelFailOffersHomeAndRetry ()
	{
		JControlledCar.currentlevel = 2;
		Assert.Contains("ad asked for LEVEL_FAIL (no ad shown)", Play.Start("levelfail", "wait 3.5"));
		Assert.True(Play.OnScreen("home") && Play.OnScreen("replay") && Play.OnScreen("mgames"));
		// Replay for level 2 passes through Loading and then opens LEVEL2.
		Assert.Equal(new[] { "scene Loading", "scene LEVEL2" }, Play.Do("tap replay").FindAll(l => l.StartsWith("scene")));
		Play.Start("levelfail", "wait 3", "tap home");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void GameWinSavesScoreAndUnlockAndShowsTheStar ()
	{
		// Level 10 in 45 seconds saves 200, half of the 400 that levelcomplete gives, and unlocks
		// level 11.
		JControlledCar.currentlevel = 10;
		JControlledCar.timeseconds = 45;
		Play.Start("Gamewin", "wait 2");
		Assert.Equal(200, PlayerPrefs.GetInt(gameEnum.Score));
		Assert.Equal(11, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal(0.5f, Play.Find("2star").transform.position.y, 3);
		// As with rateUs on the menu, two taps on completetext open the market page only once.
		Assert.Single(Play.Do("tap completetext", "tap completetext"), l => l.StartsWith("OpenURL market://"));
		Play.Do("tap retry", "wait 0.1");
		Assert.Equal("Level10", Application.loadedLevelName);
		Play.Start("Gamewin", "wait 2", "tap home");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingLoadsTheNamedLevel ()
	{
		// Loading reads the static levelName, so it is set before the scene starts.
		Loading.levelName = "LEVEL4";
		Play.Start("Loading", "wait 0.1");
		Assert.Equal("LEVEL4", Application.loadedLevelName);
	}

	[Fact]
	public void SmoothCameraFollowsItsPlayerAndTheChopperSwings ()
	{
		Play.Start("smooth", "wait 2.5");
		Assert.True(Play.Drawn("00:02"));
		Transform camera = Play.Find("Main Camera").transform, player = Play.Find("player").transform;
		float before = camera.position.x;
		// Moving the player 100 units right pulls the camera more than 50 units after two seconds.
		player.position = player.position + new Vector3(100, 0, 0);
		Play.Do("wait 2");
		Assert.True(camera.position.x > before + 50);
		Play.Start("Menu", "wait 3.6");
		Transform chopper = Play.Find("chopper").transform;
		float right = chopper.localPosition.x;
		// Sampled 3.5 seconds apart, the chopper's local x first falls and then rises again, so it
		// swings back.
		Play.Do("wait 3.5");
		float left = chopper.localPosition.x;
		Play.Do("wait 3.5");
		Assert.True(left < right && chopper.localPosition.x > left);
	}
}
