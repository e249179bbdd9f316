using System;
using System.IO;
using MIVEFEN.Notifications.Internal;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The outside services through their stand-ins (stubs/Services, Tapjoy, WWW): each job by taps in
/// the host, once with the stand-in's own answer and once with the answer a test sets.
/// </summary>
public class ServicesTests : IDisposable
{
	public ServicesTests()
	{
		TestWorld.Fresh();
		Environment.SetEnvironmentVariable("UNITY_WWW_ROOT", null);
	}

	public void Dispose()
	{
		Environment.SetEnvironmentVariable("UNITY_WWW_ROOT", null);
	}

	static string Scene { get { return SceneManager.GetActiveScene().name; } }

	static int Gold { get { return VirtualCurrencyManager.GetCurrencyBalance("GoldCoins"); } }

	static int Silver { get { return VirtualCurrencyManager.GetCurrencyBalance("NormalCoins"); } }

	/// <summary>The info popup's text while it is open, else null.</summary>
	static string Info
	{
		get { return PopupController.instance.InfoPupup.activeSelf ? PopupController.instance.InfoPopupDesc.text : null; }
	}

	/// <summary>A returning player (tutorial done, privacy popup closed) starts and reaches the menu.</summary>
	static void StartInMenu(bool starterGiftClaimed = true)
	{
		PlayerPrefs.SetInt("TutorialDone", 1);
		PlayerPrefs.SetInt("GameSession", 1);
		PlayerPrefs.SetInt("smigielko", 1);
		PlayerPrefs.SetInt("GetStarterPack", starterGiftClaimed ? 1 : 0);
		Program.Start();
		Assert.True(TestWorld.RunUntil(() => Scene == "Menu3.0"));
		Program.Wait(2);
	}

	/// <summary>
	/// From the menu into kill mission 1 (Easy) as the armory's Play loads it, then either shot to a
	/// win or left through the pause menu as a loss, up to its results screen.
	/// </summary>
	static GameplayMissionStatus PlayAMission(bool win)
	{
		UnityEngine.Random.InitState(1);
		PlayerPrefs.SetInt("OverheatShowed", 1);
		GunData.GunBuy(1);
		GunData.SetPrimaryWeapon(1);
		StartInMenu();
		MissionData.StartMission(1, 1, GameDifficultyEnum.Easy, GameModeEnum.KillMode);
		SceneManager.LoadScene("LoadGame");
		Assert.True(TestWorld.RunUntil(() => Scene.StartsWith("Level_") && GameObject.Find("LoadingGame/CloseButton") != null));
		Program.Tap("CloseButton");
		Assert.True(TestWorld.RunUntil(() => GameController.inGame));
		GunController gun = GameController.instance.playercontroller.PrimaryGun;
		for (int i = 0; i < 1000 && win && !GameController.isPause; i++)
		{
			if (gun.Ammo + gun.AmmoTotal == 0)
				Program.Tap("BuyAmmo");
			Program.Tap("ShootSpritePosition");
		}
		if (!win)
		{
			Program.Tap("Pause");
			Program.Tap("PauseExit");
		}
		Assert.True(TestWorld.RunUntil(() => PostGameController.gameWon == (win ? 1 : 0) && GameplayMissionStatus.CanExitToMenu && GameObject.Find("Window") != null));
		return GameController.instance.gameplayMissionStatus;
	}

	/// <summary>Points the code's config hosts at a new folder holding these files (URL path, text).</summary>
	static void Serve(params string[] pathsAndTexts)
	{
		string root = Path.Combine(Path.GetTempPath(), "www-" + Path.GetRandomFileName());
		for (int i = 0; i < pathsAndTexts.Length; i += 2)
		{
			string file = Path.Combine(root, pathsAndTexts[i]);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllText(file, pathsAndTexts[i + 1]);
		}
		Environment.SetEnvironmentVariable("UNITY_WWW_ROOT", root);
	}

	[Fact]
	public void TheFreeGoldVideoPaysOnlyWhenItIsWatched()
	{
		StartInMenu();
		int gold = Gold;

		Program.Tap("WatchVideo");
		Assert.Equal("Video not watched", Info);
		Assert.Equal(gold, Gold);

		Ads.FinishNext();
		Program.Tap("WatchVideo");
		Assert.Equal(gold + 2, Gold);
	}

	[Fact]
	public void TheOfferwallFindsNoContent()
	{
		StartInMenu();
		int gold = Gold;

		Program.Tap("FreeGoldButton");
		Assert.StartsWith("To get your Gold rewards", Info);
		Program.Tap("Button1");

		Assert.Equal("No content available for offerwall", PlacementOfferwall.instance.output);
		Assert.Equal(gold, Gold);
	}

	[Fact]
	public void RatingTheAppOpensTheStorePage()
	{
		// The rater's config from this machine lets the first session show it.
		Serve("game-content/balance/and/config/AppRaterJson_1.5.txt",
			"{\"show_apprater_1\": {\"session\": 1, \"gameCounter\": 0, \"gameBalance\": 0, \"wonInARow\": 0}}");
		StartInMenu();
		Assert.True(PopupController.instance.AppRater.activeSelf);

		Program.Tap("RateAppButton");
		Assert.Contains("market://details?id=com.syrivex.and.zombie_shooting_game", Engine.OpenedURLs);
		Assert.Equal(1, PlayerPrefs.GetInt("RateGame"));
		Engine.Pause(true);
		Engine.Pause(false);
		Assert.True(PopupController.instance.AppRaterThanks.activeSelf);
	}

	[Fact]
	public void WithoutTheRatersConfigTheFirstSessionShowsNoRater()
	{
		StartInMenu();
		Assert.False(PopupController.instance.AppRater.activeSelf);
	}

	[Fact]
	public void TheKillSwitchFromThisMachineSkipsTheTutorialAndThePrivacyPopup()
	{
		Serve("config/shooter_3.0v3_kill_switch_1.5.txt",
			"{\"tutorial\":false,\"newMap\":false,\"starterGift\":1,\"showEntry\":true,\"privacyPolicy\":0}");
		Program.Start();
		Assert.True(TestWorld.RunUntil(() => Scene == "Menu3.0"));
		Assert.Equal(0, PlayerPrefs.GetInt("smigielko"));
		Assert.Equal("False", PlayerPrefs.GetString("tutorial"));
		Assert.Equal(1, KillSwitchManager.starterGift);
	}

	[Fact]
	public void LeavingTheAppSchedulesTheRemindersAndComingBackRemovesThem()
	{
		LocalNotifications.Reset();
		StartInMenu();

		Engine.Pause(true);
		// A free spin is always due between 10:00 and 20:59; the special pack's comes an hour before its end.
		Assert.Contains(LocalNotifications.Scheduled, n => n.Id == 2);
		Assert.Contains(LocalNotifications.Scheduled, n => n.Id == 5 && n.ChannelId == "defaultChannel");
		Engine.Pause(false);
		Assert.Empty(LocalNotifications.Scheduled);
	}

	[Fact]
	public void AGoldOrSilverPackIsGrantedOnlyWhenTheStoreSaysPaid()
	{
		StartInMenu();
		Program.Tap("GoldShopButton");
		Program.Wait(1);
		int gold = Gold;
		const string gold75 = "GoldMenu/goldItemsController/BankItemPrefab(Clone)";

		Program.Tap(gold75);
		Assert.Equal(gold, Gold);

		Billing.PayNext("com.syrivex.and.zombie_shooting_game.iap.gold_75");
		Program.Tap(gold75);
		Assert.Equal(gold + 75, Gold);

		int silver = Silver;
		Program.Tap("SilverIco");
		Billing.PayNext("com.syrivex.and.zombie_shooting_game.iap.cash37500");
		Program.Tap("SilverMenu/silverItemsController/BankItemPrefab(Clone)");
		Assert.Equal(silver + 37500, Silver);
		Assert.Equal(gold + 75, Gold);
	}

	[Fact]
	public void TheMapsSpecialPackIsGrantedOnlyWhenTheStoreSaysPaid()
	{
		// The third offer ran out while the game was closed: the map shows the next, the currency pack.
		PlayerPrefs.SetInt("ActiveSpecialPack", 2);
		PlayerPrefs.SetString("SpecialPackEndTime", DateTime.Now.AddHours(-1).ToString());
		StartInMenu();
		Assert.Equal(4, SpecialPack.GetActiveSpecialPack().GetId());
		int gold = Gold, silver = Silver;

		Program.Tap("ShowActiveSpecialPack");
		Assert.Equal(gold, Gold);
		Assert.Equal(0, PlayerPrefs.GetInt("PackBought4"));

		Billing.PayNext("com.syrivex.and.zombie_shooting_game.iap.pack_currency");
		Program.Tap("ShowActiveSpecialPack");
		Assert.Equal(gold + 300, Gold);
		Assert.Equal(silver + 100000, Silver);
		Assert.Equal(1, PlayerPrefs.GetInt("PackBought4"));
		Assert.Equal("Thanks for purchasing\nCURRENCY PACK", Info);
	}

	[Fact]
	public void TheStarterGiftsVideoRewardComesOnlyWithAWatchedVideo()
	{
		StartInMenu(starterGiftClaimed: false);
		Assert.True(TestWorld.RunUntil(() => GameObject.Find("WatchVideoAdButton") != null));
		int gold = Gold, silver = Silver;

		Program.Tap("WatchVideoAdButton");
		Assert.Equal("Video not watched", Info);
		Assert.Equal(gold, Gold);

		Ads.FinishNext();
		Program.Tap("WatchVideoAdButton");
		// The Startergift sheet's row with a video: 20 gold, 2000 silver and weapon 3.
		Assert.Equal(gold + 20, Gold);
		Assert.Equal(silver + 2000, Silver);
		Assert.True(GunData.GunIsBought(3));
		Assert.Null(GameObject.Find("StarterGift"));
		// Back no longer gives the gift's base reward.
		Program.Back();
		Assert.Equal(gold + 20, Gold);
	}

	[Fact]
	public void AVideoSpinTurnsTheWheelOnlyWhenTheVideoIsWatched()
	{
		// Today's free spins are used and there is no gold for a paid one: the wheels offer a video.
		foreach (string drum in new[] { "Drum1", "Drum2", "Drum3" })
			PlayerPrefs.SetString(drum, DateTime.Now.Date.ToString());
		StartInMenu();
		VirtualCurrencyManager.DebitCurrencyBalance("GoldCoins", Gold);
		Program.Tap("SlotButton");
		Assert.True(TestWorld.RunUntil(() => GameObject.Find("VideoSpinButton1") != null));
		DrumController wheel = GameObject.Find("DrumController1").GetComponent<DrumController>();
		int held = Silver + Gold + Global.Grenade + Global.Medkit + Global.GetBoostAmount(BoostEnum.DOUBLE_CASH);

		Program.Tap("VideoSpinButton1");
		Assert.Equal("Video not watched", Info);
		Assert.True(wheel.CanSpin());

		Ads.FinishNext();
		Program.Tap("VideoSpinButton1");
		Assert.False(wheel.CanSpin());
		// Every slot of the first wheel pays silver, gold, a grenade, a medkit or a double cash boost.
		Assert.True(TestWorld.RunUntil(() => wheel.CanSpin()));
		Assert.True(Silver + Gold + Global.Grenade + Global.Medkit + Global.GetBoostAmount(BoostEnum.DOUBLE_CASH) > held);
	}

	[Fact]
	public void TheResultsVideoDoublesTheRewardOnlyWhenWatchedAndAShareIsNotShared()
	{
		// A kill switch saved from an earlier download lets the terms of service show, once.
		PlayerPrefs.SetInt("privacyPolicy", 0);
		SocialShare.Posts.Clear();
		GameplayMissionStatus results = PlayAMission(true);
		Assert.True(results.TermsOfService.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("dralavan"));
		int silver = Silver, reward = FacebookUnity.RewardNormal;

		Program.Tap("WatchVideoButton");
		Assert.Equal("Video not watched", Info);
		Assert.Equal(silver, Silver);

		Ads.FinishNext();
		Program.Tap("WatchVideoButton");
		Assert.Equal(silver + reward, Silver);
		Assert.Equal((2 * reward).ToString(), results.RewardSilverCoins.text);

		Program.Tap("ShareButton");
		Program.Tap("TwitterUnity");
		Assert.Contains(SocialShare.Posts, p => p.StartsWith("Twitter | I've Shot"));
		Program.Tap("FacebookButton");
		Assert.Contains(SocialShare.Posts, p => p.StartsWith("Facebook | Mission 1 Done!"));
		Assert.Equal(silver + reward, Silver);
	}

	[Fact]
	public void WithNoLevelUpDueATapLeavesTheResultsOnceTheInterstitialIsDismissed()
	{
		PlayAMission(false);
		Assert.True(Global.Lvl <= Global.LvlShowPopup);

		Program.Tap("GameplayMissionStatus");
		Assert.True(TestWorld.RunUntil(() => Scene == "Menu3.0"));
	}
}
