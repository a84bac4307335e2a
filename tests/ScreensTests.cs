/*
 * Drives the menu, loading, pause, game-over, ending and time-limit screens through scripted input
 * and simulated time, then checks the results. Each test calls Game.Load first, then sends
 * commands, clicks, keys or waits through Game.Do. It asserts on static state such as
 * Time.timeScale, Application.loadedLevel, Host.quit and HelperClass flags, and on how many logged
 * lines match a string. Ad readiness flags are static, so each test sets them after loading and
 * before triggering an ad.
 */
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The screens around the game: ad handler, loading, quit, pause, game over, ending, time limit, ads.
public class ScreensTests
{
	/// <summary>
	/// Game.Count matches part of a line, as the " shown" counts below show, so this prefix alone
	/// counts every store page opened, and adding a package id counts one page.
	/// </summary>
	const string Store = "OpenURL https://play.google.com/store/apps/details?id=";

	[Fact]
	public void AdHandlerOpensEachStorePageAndGoesToTheGameAfterSixSeconds()
	{
		Game.Load("AdHandler");
		// Seven buttons, each sent once, so seven store pages are expected.
		foreach (string ad in new[] { "ElitSpy_Ad", "AnimalHuntingAfrica_Ad", "Swat_Ad", "CommandoActionWar_Ad", "MonsterAndDragon_Ad", "ArmyTruck_Ad", "ArmyHelicopter_Ad" })
			Game.Do("send AdButtons " + ad);
		Assert.Equal(7, Game.Count(Store));
		// At 5.8 s the scene is still level 0, and at 6.1 s level 2 has loaded, which brackets the
		// six-second switch.
		Game.Do("wait 5.8");
		Assert.Equal(0, Application.loadedLevel);
		Game.Do("wait 0.3");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void LoadingFillsShowsOneInterstitialThenLoadsTheGame()
	{
		Game.Load("Loading");
		// At 8.8 s the bar is between 0.78 and 0.8 and no interstitial has been logged; by 9.0 s
		// exactly one has been shown.
		Game.Do("wait 8.8");
		Assert.InRange(Game.Get<UnityEngine.UI.Image>("LoadingBar").fillAmount, 0.78f, 0.8f);
		Assert.Equal(0, Game.Count("interstitial"));
		Game.Do("wait 0.2");
		Assert.Equal(1, Game.Count("ad: AdsManager interstitial shown"));
		Assert.Equal(1, Application.loadedLevel);
		// The count stays at 1 after level 2 loads, so loading the game does not show a second
		// interstitial.
		Game.Do("wait 0.5");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, Game.Count("ad: AdsManager interstitial shown"));
	}

	[Fact]
	public void MainMenuAdButtonOpensOnlyWhenClicked()
	{
		Game.Load("Mainscene");
		// A click at y 500 misses the ad button, so no URL opens.
		Game.Do("click 300 500");
		Assert.Equal(0, Game.Count("OpenURL"));
		Game.Do("click 300 700");
		// Holding the press for two more frames at 30 fps must still open only one page.
		for (int i = 0; i < 2; i++)
		{
			Host.SetInput(new Vector3(300, 700, 0), true, false, KeyCode.None);
			Host.Frame(1f / 30f);
		}
		Assert.Equal(1, Game.Count(Store + "com.door.army.truck.driver.duty.sim.free.apps"));
		Assert.Equal(1, Game.Count("OpenURL"));
	}

	[Fact]
	public void EscapeOpensTheQuitPanelNoResumesYesQuits()
	{
		Game.Load("Mainscene");
		Assert.False(Game.Obj("QuitPanel").activeSelf);
		Game.Do("key Escape");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Game.Obj("QuitPanel").activeSelf);
		// The button at x 790 resumes the game, and the one at x 540 quits it.
		Game.Do("click 790 350");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Game.Obj("QuitPanel").activeSelf);
		Assert.False(Host.quit);
		Game.Do("key Escape", "click 540 350");
		Assert.True(Host.quit);
	}

	[Fact]
	public void PauseResumeRestartQuitAndMenu()
	{
		Game.Load("Mainscene");
		Game.Choose("Mlvl1");
		// timeScale is already 0 during the wait, yet the panel reaches full alpha.
		Game.Do("send NguiTween pause", "wait 1");
		Assert.Equal(1f, Game.Alpha("PausePanel"));
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Game.Obj("Image").activeSelf);
		Assert.False(Game.Get<AudioListener>("RCCCamera").enabled);
		Assert.False(Game.Obj("MiniMapCamera").activeSelf);

		Game.Do("send NguiTween resume", "wait 1");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0f, Game.Alpha("PausePanel"));
		Assert.True(Game.Get<RCCCarControllerV2>("BusWhite").canControl);
		Assert.True(Game.Obj("Image").activeSelf);

		// Restart shows SelectionBus; menu loads level 1 and clears loaded1 and showGUI.
		Game.Do("send NguiTween restart");
		Assert.True(Game.Obj("SelectionBus").activeSelf);
		Game.Do("send NguiTween quit");
		Assert.True(Host.quit);
		Game.Do("send NguiTween menu");
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(HelperClass.loaded1);
		Assert.False(HelperClass.showGUI);
	}

	[Fact]
	public void GameOverTriggerFreezesFadesAndHidesTheBuses()
	{
		Game.Load("Mainscene");
		Game.Choose("Mlvl1");
		// Both are ready, and the Heyzap video is chosen over Unity Ads.
		Advertisement.ready = HZVideoAd.ready = true;
		// Moving 100 on x reaches the game-over trigger.
		Game.Do("move BusWhite 100 0 0", "wait 1.1");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(gameend.end);
		Assert.False(Game.Obj("BusWhite").activeSelf);
		Assert.False(Game.Obj("Bus").activeSelf);
		Assert.True(Game.Obj("Fading").activeSelf);
		Assert.Equal(1f, Game.Alpha("GameOverPanel"));
		Assert.Equal(1, Game.Count("ad: Heyzap video shown"));
		Assert.Equal(0, Game.Count("ad: Unity Ads shown"));

		// Resuming after game over leaves both buses hidden.
		Game.Do("send NguiTween resume");
		Assert.False(Game.Obj("BusWhite").activeSelf);
		Assert.False(Game.Obj("Bus").activeSelf);
	}

	/// <summary>
	/// For game over, a ready Heyzap interstitial wins over ready Unity Ads. Unity Ads is used only
	/// when neither Heyzap ad is ready, and StartApp is used last. Exactly one ad is shown.
	/// </summary>
	[Theory]
	[InlineData(true, false, true, "ad: Heyzap interstitial shown")]
	[InlineData(true, false, false, "ad: Unity Ads shown")]
	[InlineData(false, false, false, "ad: StartApp shown")]
	public void GameOverAdTriesHeyzapFirst(bool unity, bool video, bool interstitial, string shown)
	{
		Game.Load("Mainscene");
		Advertisement.ready = unity; HZVideoAd.ready = video; HZInterstitialAd.ready = interstitial;
		Game.Do("move BusWhite 100 0 0", "wait 0.5");
		Assert.Equal(1, Game.Count(shown));
		Assert.Equal(1, Game.Count(" shown"));
	}

	/// <summary>
	/// Level complete tries Unity Ads, then Heyzap video, then Heyzap interstitial, then StartApp.
	/// Sending LoadLevel1 twice still shows one ad.
	/// </summary>
	[Theory]
	[InlineData(true, true, true, "ad: Unity Ads shown")]
	[InlineData(false, true, true, "ad: Heyzap video shown")]
	[InlineData(false, false, true, "ad: Heyzap interstitial shown")]
	[InlineData(false, false, false, "ad: StartApp shown")]
	public void LevelCompleteShowsOneAdPerLoadInItsOrder(bool unity, bool video, bool interstitial, string shown)
	{
		Game.Load("Mainscene");
		Advertisement.ready = unity; HZVideoAd.ready = video; HZInterstitialAd.ready = interstitial;
		Game.Do("send LevelComplete LoadLevel1", "send LevelComplete LoadLevel1");
		Assert.Equal(1, Game.Count(shown));
		Assert.Equal(1, Game.Count(" shown"));
	}

	[Fact]
	public void EndingFreezesAfterTwoSeparateEntries()
	{
		Game.Load("Mainscene");
		Game.Do("move BusWhite 200 0 0", "wait 1");
		Assert.Equal(1f, Time.timeScale);
		// Leaving along z and entering again counts as the second entry, and that entry freezes
		// time.
		Game.Do("move BusWhite 0 0 -50", "wait 0.1", "move BusWhite 200 0 0", "wait 0.1");
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void TimeLimitFollowsTheLoadedLevel()
	{
		// The callback sets flags before the time is read: loaded3 with the GUI shown gives 220,
		// and choosing the level-4 entry, which is unlocked by lvl4, gives 190.
		Game.Load("Mainscene", () => { HelperClass.showGUI = true; HelperClass.loaded3 = true; PlayerPrefs.SetInt("lvl4", 1); });
		Assert.Equal(220f, textshow.time);
		Game.Choose("Mlvl4");
		Assert.Equal(190f, textshow.time);
	}

	[Theory]
	[InlineData(false, 1000f)]
	[InlineData(true, 230f)]
	public void TimeLimitWithoutGuiIsLastLoadedFlagElse1000(bool loaded, float time)
	{
		// Without the GUI and with no flag set, the time is 1000. With loaded1 and loaded6 both
		// set it is 230, so the later flag decides.
		Game.Load("Mainscene", () => { HelperClass.loaded1 = HelperClass.loaded6 = loaded; });
		Assert.Equal(time, textshow.time);
	}
}
