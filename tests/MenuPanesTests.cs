/*
 * Drives the menu's panes through the host's taps from a later start. StartMenu seeds PlayerPrefs,
 * calls Program.Start, and waits for MenuController.instance; each test then taps a pane and
 * checks GunData, MercenaryData, balances or label text. Buy popups are closed through Confirm
 * because their OK locks further taps for half a second. UNITY_WWW_ROOT is cleared in the
 * constructor so config downloads fail, except in the last test, which serves a kill-switch file
 * for the first start.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

/// <summary>
/// The menu's weapons, mercenaries, daily tasks, gallery, profile, options, free weapon and tutorial
/// pages, by taps through the host from a start.
/// </summary>
public class MenuPanesTests
{
	public MenuPanesTests()
	{
		TestWorld.Fresh();
		// Without a root, every download the start makes ends in its error callback instead of
		// reading a leftover folder from another test.
		Environment.SetEnvironmentVariable("UNITY_WWW_ROOT", null);
	}

	/// <summary>
	/// Silver is the NormalCoins balance and Gold the GoldCoins balance. The seeded later start
	/// gives 1000 and 10.
	/// </summary>
	static int Silver => VirtualCurrencyManager.GetCurrencyBalance("NormalCoins");

	static int Gold => VirtualCurrencyManager.GetCurrencyBalance("GoldCoins");

	/// <summary>
	/// A later start (tutorial done, privacy popup closed, starter gift and today's daily reward
	/// taken, the first gun bought) up to the menu, with 1000 silver and 10 gold and these keys.
	/// </summary>
	static void StartMenu(params (string key, int value)[] prefs)
	{
		// PrimaryWeapon = 1 equips gun 1. The weapon tests later expect GetPrimaryWeapon() to
		// still be 1.
		foreach (string key in new[] { "TutorialDone", "GameSession", "smigielko", "GetStarterPack", "Gun1IsBought", "PrimaryWeapon" })
			PlayerPrefs.SetInt(key, 1);
		// Today's date, written with the same DateTime.Now.Date.ToString() expression the tests
		// compare such keys with.
		PlayerPrefs.SetString("LastTakenDailyReward", DateTime.Now.Date.ToString());
		// The caller's keys are written after the defaults, so a caller can override any of them.
		foreach (var p in prefs)
			PlayerPrefs.SetInt(p.key, p.value);
		Program.Start();
		// The menu must come up. The extra second lets the popups that open at start settle before
		// the first tap.
		Assert.True(TestWorld.RunUntil(() => MenuController.instance != null));
		Program.Wait(1);
	}

	/// <summary>Taps the buy popup's OK, then waits out the tap lock it sets.</summary>
	static void Confirm()
	{
		Program.Tap("Button1");
		Program.Wait(0.5f);
	}

	/// <summary>Taps one of the copies of a pane's item prefab as the host names it, NAME#k.</summary>
	static void TapItem<T>(Func<T, bool> which) where T : Component
	{
		// LINQ First throws if no copy matches. NameOf then turns the chosen object into the
		// NAME#k name that Program.Tap resolves.
		Program.Tap(Program.NameOf(Object.FindObjectsOfType<T>().First(which).gameObject));
	}

	/// <summary>
	/// Reads the TextMesh on the object the host finds under that name or path.
	/// </summary>
	static string Text(string name) => Program.Find(name).GetComponent<TextMesh>().text;

	[Fact]
	public void TheWeaponsPaneBuysAGunEquipsAndUnequipsIt()
	{
		// Balances start at 1000 silver and 10 gold. Gun 2 takes all 1000 silver, and the 15 added
		// gold makes the 25 the secondary slot costs, leaving 0 of each.
		StartMenu(("PlayerLevel", 2));
		VirtualCurrencyManager.AddCurrencyBalance("GoldCoins", 15);
		Program.Tap("ShowWeaponPaneButton");
		TapItem<GunItem>(g => g.ID == 2);
		Program.Tap("WeaponUnlockButton");
		Confirm();
		Assert.True(GunData.GunIsBought(2));
		Assert.Equal(0, Silver);
		// The equip picker opens on the bought gun; its secondary slot costs 25 gold.
		Program.Tap("UnlockSecondaryButton");
		Confirm();
		Assert.True(GunData.SecondaryGunIsUnlocked());
		Assert.Equal(0, Gold);
		Program.Tap("SecondaryGunButton");
		// The secondary slot is checked only after a second of frames has run following the tap.
		Program.Wait(1);
		Assert.Equal(2, GunData.GetSecondaryWeapon());
		// Unequipping clears only the secondary slot to 0. Gun 1 stays primary.
		Program.Tap("WeaponUnequipButton");
		Assert.Equal(0, GunData.GetSecondaryWeapon());
		Assert.Equal(1, GunData.GetPrimaryWeapon());
	}

	[Fact]
	public void TheWeaponsPaneUpgradesBuysAmmoAndCoolsTheGun()
	{
		// Gun 1 starts 30 degrees overheated. The upgrade costs 500 (1000 to 500), ammo costs 10
		// for 15 rounds (500 to 490), and cooling costs 100 (490 to 390) and resets the heat to 0.
		StartMenu(("GunOVERHEATED1", 30));
		Program.Tap("ShowWeaponPaneButton");
		Program.Tap("WeaponUpgradeButton");
		Confirm();
		Assert.Equal(1, GunData.GetGunUpgradeLv(1));
		Assert.Equal(500, Silver);
		Program.Tap("WeaponAmmoButton");
		Assert.Equal(15, GunData.GetGunAmmo(1));
		Assert.Equal(490, Silver);
		Program.Tap("CoolDownWeaponButton");
		Confirm();
		Assert.Equal(0, GunData.GetGunOVERHEATED(1));
		Assert.Equal(390, Silver);
	}

	[Fact]
	public void AGunIsRefusedWhenCoinsOrLevelFallShortAndGoldPassesTheLevelLock()
	{
		StartMenu(("PlayerLevel", 2));
		Program.Tap("ShowWeaponPaneButton");
		TapItem<GunItem>(g => g.ID == 3);
		// At level 2, gun 3 offers no silver unlock button, only the gold one.
		Assert.Null(GameObject.Find("WeaponUnlockButton"));
		Program.Tap("WeaponGoldUnlockButton");
		// With only 10 gold, the gold unlock opens the gold shortage popup and buys nothing.
		Assert.Equal("你没有足够的金子!", Text("BuyItemGoldPopupDesc"));
		Program.Back();
		Assert.False(GunData.GunIsBought(3));
		// Adding 20 gold makes 30, which the gold unlock uses up completely. The silver balance is
		// untouched at 1000.
		VirtualCurrencyManager.AddCurrencyBalance("GoldCoins", 20);
		Program.Tap("WeaponGoldUnlockButton");
		Confirm();
		Assert.True(GunData.GunIsBought(3));
		Assert.Equal(0, Gold);
		Assert.Equal(1000, Silver);
		// One silver short of gun 2's 1000 price (999), the purchase is refused with the silver
		// shortage text and the balance stays 999.
		VirtualCurrencyManager.DebitCurrencyBalance("NormalCoins", 1);
		TapItem<GunItem>(g => g.ID == 2);
		Program.Tap("WeaponUnlockButton");
		Assert.Equal("你没有足够的银币!", Text("BuyItemNormalPopupDesc"));
		Program.Back();
		Assert.False(GunData.GunIsBought(2));
		Assert.Equal(999, Silver);
	}

	[Fact]
	public void TheMercenariesPaneUnlocksHiresUpgradesAndFrees()
	{
		// Adding 5000 to the 1000 start silver gives 6000. Unlocking and upgrading mercenary 1
		// together spend all of it, while hiring and freeing cost nothing and only set
		// MercenaryHired to 1 and back to 0.
		StartMenu(("PlayerLevel", 5));
		VirtualCurrencyManager.AddCurrencyBalance("NormalCoins", 5000);
		Program.Tap("MercenaryButton");
		Program.Tap("MercenaryUnlockButton");
		Confirm();
		Assert.True(MercenaryData.MercenaryIsBought(1));
		Program.Tap("MercenaryHireButton");
		Assert.Equal(1, MercenaryData.MercenaryHired());
		Program.Tap("MercenaryUpgradeButton");
		Confirm();
		Assert.Equal(1, MercenaryData.GetMercenaryUpgradeLv(1));
		Assert.Equal(0, Silver);
		Program.Tap("MercenaryFreeButton");
		Assert.Equal(0, MercenaryData.MercenaryHired());
	}

	[Fact]
	public void MercenariesAreLockedBelowTheirLevelAndGoldUnlocksOneEarly()
	{
		StartMenu(("PlayerLevel", 4));
		Program.Tap("MercenaryButton");
		// At level 4 the pane shows the lock and offers neither silver nor gold unlocking.
		Assert.NotNull(GameObject.Find("MercenaryLocked"));
		Assert.Null(GameObject.Find("MercenaryUnlockButton"));
		Assert.Null(GameObject.Find("MercenaryGoldUnlock"));
		// The level is raised directly, with the pane still open. Tapping mercenary 3 re-reads it.
		Global.Lvl = 5;
		// The third mercenary waits for level 9: only gold unlocks it now.
		Program.Tap("Mercenary3");
		Assert.Null(GameObject.Find("MercenaryUnlockButton"));
		Program.Tap("MercenaryGoldUnlock");
		Assert.Equal("你没有足够的金子!", Text("BuyItemGoldPopupDesc"));
		Program.Back();
		Assert.False(MercenaryData.MercenaryIsBought(3));
		// 10 plus 140 is 150 gold, which the gold unlock of mercenary 3 spends in full.
		VirtualCurrencyManager.AddCurrencyBalance("GoldCoins", 140);
		Program.Tap("MercenaryGoldUnlock");
		Confirm();
		Assert.True(MercenaryData.MercenaryIsBought(3));
		Assert.Equal(0, Gold);
	}

	[Fact]
	public void ADailyTaskIsClaimedOnce()
	{
		// LastClean is dated today before the start, and the 150 kills seeded for today are then
		// expected to make task 1 claimable for 1000 silver while task 2 offers no button.
		PlayerPrefs.SetString("LastClean", DateTime.Now.Date.ToString());
		StartMenu(("GetZombieKilledToday", 150));
		Program.Tap("ShowDailyTask");
		Assert.Equal("x1000", Text("dailyTask1/Reward"));
		Assert.Null(GameObject.Find("TaskButton2"));
		Program.Tap("TaskButton1");
		// The claim pays 1000 onto the 1000 start silver, dates Daily1 today and removes the
		// button, so it cannot be claimed twice.
		Assert.Equal(2000, Silver);
		Assert.Equal(DateTime.Now.Date.ToString(), PlayerPrefs.GetString("Daily1"));
		Assert.Null(GameObject.Find("TaskButton1"));
	}

	[Fact]
	public void TheThirdTasksGoOpensTheSharePopupWhoseShareIsPaidAtEachOpening()
	{
		StartMenu();
		int silver = Silver;
		Program.Tap("ShowDailyTask");
		// The bonus is claimed, so the third task reads Go.
		DailyTaskContoller.instance.ButtonDailyTaskClicked(3);
		Program.Wait(0.1f);
		Assert.NotNull(GameObject.Find("SharePopupMenu"));
		Program.Tap("CloseSharePopupMenu");
		// The popup is opened a second time after being closed, and only this opening is answered
		// with a completed share.
		DailyTaskContoller.instance.ButtonDailyTaskClicked(3);
		Program.Wait(0.1f);
		// The share sheet answers that the share was done.
		SharePopup.OnShareComplete();
		// The completed share pays 5000 silver, marks the daily task done under today's date key,
		// and closes the popup.
		Assert.Equal(silver + 5000, Silver);
		Assert.Equal(1, PlayerPrefs.GetInt("DoneTaskForDailyTask" + DateTime.Now.Date.ToString()));
		Assert.Null(GameObject.Find("SharePopupMenu"));
	}

	[Fact]
	public void TheGalleryShowsTheTappedPicture()
	{
		StartMenu();
		Program.Tap("GalleryButton");
		// After the tap, a fifth of a second of frames runs before the placeholder is read.
		// Assert.Same demands the very sprite at index 2 of the swipe's Texture array.
		TapItem<GalleryItem>(g => g.id == 2);
		Program.Wait(0.2f);
		GallerySwipe swipe = Object.FindObjectOfType<GallerySwipe>();
		Assert.Same(swipe.Texture[2], swipe.galleryController.SpritePlaceHolder.sprite);
	}

	[Fact]
	public void TheProfileShowsThePlayersStatsAndTheAchievementsTab()
	{
		StartMenu(("PlayerLevel", 3), ("ZombieKilledTotal", 42), ("MissionDone", 4));
		Program.Tap("ProfilButton");
		// The profile labels show the seeded PlayerLevel, ZombieKilledTotal and MissionDone
		// values.
		Assert.Equal("Lv. 3", Text("ProfilController/Lv"));
		Assert.Equal("42", Text("ProfilController/Kills"));
		Assert.Equal("4", Text("ProfilController/Missions"));
		Program.Tap("AchievementsTab");
		// Switching to the achievements tab shows its child and hides the Profil child.
		Assert.NotNull(GameObject.Find("ProfilController/Achievements"));
		Assert.Null(GameObject.Find("ProfilController/Profil"));
	}

	[Fact]
	public void TheOptionsTurnMusicSoundAndNotificationsOffAndOpenThePrivacyPolicy()
	{
		StartMenu();
		Program.Tap("OptionsButton");
		// The pane slides in before its buttons can be tapped.
		Program.Wait(0.5f);
		Program.Tap("MusicButton");
		Program.Tap("SoundButton");
		Program.Tap("NotificationButton");
		Program.Tap("PrivacyPolicyButton");
		// Leaving the app with notifications off schedules no reminder.
		Engine.Quit();
		Assert.Empty(MIVEFEN.Notifications.Internal.LocalNotifications.Scheduled);
		Assert.False(Global.MusicVolume);
		// Turning music off sets the menu music's AudioSource volume to 0 and changes the button's
		// label.
		Assert.Equal(0f, Program.Find("MenuMusic").GetComponent<AudioSource>().volume);
		Assert.Equal("关", Text("MusicButton/Text"));
		Assert.False(Global.SoundVolume);
		Assert.False(Global.Notyfication);
		// The privacy policy button's URL must be among those the engine recorded as opened.
		Assert.Contains("http://privacy.example/privacy_policy.txt", Engine.OpenedURLs);
	}

	[Fact]
	public void TheMusicTurnedOffAfterItsObjectWasHiddenAndShownAgainFallsSilent()
	{
		StartMenu();
		GameObject music = Program.Find("MenuMusic");
		// The music object is disabled and enabled again before the options pane is used. Muting
		// still has to reach its AudioSource.
		music.SetActive(false);
		music.SetActive(true);
		Program.Tap("OptionsButton");
		Program.Wait(0.5f);
		Program.Tap("MusicButton");
		Assert.Equal(0f, music.GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void TheFreeWeaponIsClaimedAfterItsMissions()
	{
		// Missions 1 to 5 marked done make the quest on the map claimable.
		StartMenu(("Mission1Done", 1), ("Mission2Done", 1), ("Mission3Done", 1), ("Mission4Done", 1), ("Mission5Done", 1));
		Program.Tap("QuestOnMap");
		Program.Tap("ClaimWeaponButton");
		Assert.Equal(1, PlayerPrefs.GetInt("FreeWeaponClaimed"));
		Assert.True(GunData.GunIsBought(5));
		// The claim records FreeWeaponClaimed, owns gun 5, raises the weapon button's new icon and
		// removes the quest pin.
		Assert.True(ShowWeaponPaneButton.ShowNewIco);
		Assert.Null(GameObject.Find("QuestOnMap"));
	}

	[Fact]
	public void AFirstRunWithoutTheTutorialMissionShowsTheMenusTutorialPages()
	{
		// This start seeds no keys, so it is a first run. The served kill-switch turns the
		// tutorial mission off, so the menu's own tutorial pages run instead.
		string www = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(Path.Combine(www, "config"));
		File.WriteAllText(Path.Combine(www, "config", "shooter_3.0v3_kill_switch_1.5.txt"),
			"{\"tutorial\":false,\"newMap\":false,\"starterGift\":1,\"showEntry\":true,\"privacyPolicy\":0}");
		Environment.SetEnvironmentVariable("UNITY_WWW_ROOT", www);
		Program.Start();
		Assert.True(TestWorld.RunUntil(() => MenuController.instance != null));
		Program.Wait(1);
		// Cleared once the menu is up, so later downloads in this test fail as in the others.
		Environment.SetEnvironmentVariable("UNITY_WWW_ROOT", null);
		GameObject[] pages = MenuController.instance.TutorialPages;
		// Each step moves the tutorial to a later page: the gift gives page 0, closing the reward
		// gives page 1, the weapon pane gives page 5, an upgrade gives page 7 and ammo gives page
		// 10. At the end only page 10 is active.
		Program.Tap("GetNowButton");
		Program.Wait(1);
		Assert.True(pages[0].activeSelf);
		Program.Tap("CloseRewardPaneButton");
		Assert.True(pages[1].activeSelf);
		Program.Tap("ShowWeaponPaneButton");
		Assert.True(pages[5].activeSelf);
		Program.Tap("WeaponUpgradeButton");
		Confirm();
		Assert.True(pages[7].activeSelf);
		Program.Tap("WeaponAmmoButton");
		Assert.True(pages[10].activeSelf);
		Assert.Equal(1, pages.Count(p => p.activeSelf));
	}
}
