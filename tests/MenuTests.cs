/*
 * Runs the menu's main jobs through host taps from a later start: arrival popups, map pins, the
 * armory, the shop and its scrolling strips, the slot wheels and Back. The constructor points
 * Console at a StringWriter and seeds a player past the tutorial and privacy popup with gun 1
 * equipped. Dispose restores the console and fails the test if any line contained "Exception:".
 * StartMenu waits for the Menu3.0 scene and its controller. Finger sends the mouse messages a drag
 * produces, frame by frame.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The menu's jobs (arrival, map, armory, shop, slots, Back) run by taps through the host, from a
/// later start; every test also ends without an "Exception:" line on its path.
/// </summary>
public class MenuTests : IDisposable
{
	/// <summary>
	/// Kept so Dispose can put the process's writer back after the test redirected it.
	/// </summary>
	readonly TextWriter console = Console.Out;
	readonly StringWriter log = new StringWriter();

	public MenuTests()
	{
		TestWorld.Fresh();
		Environment.SetEnvironmentVariable("UNITY_WWW_ROOT", null);
		// From here on, everything written to Console during the test collects in log, which
		// Dispose searches.
		Console.SetOut(log);
		// A player past the tutorial and the privacy popup, with the first gun equipped.
		foreach (string key in new[] { "TutorialDone", "GameSession", "smigielko", "Gun1IsBought", "PrimaryWeapon" })
			PlayerPrefs.SetInt(key, 1);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		// Because this runs in Dispose, an exception message logged anywhere during the test fails
		// it even when every assertion passed.
		Assert.DoesNotContain("Exception:", log.ToString());
	}

	static string Today { get { return DateTime.Now.Date.ToString(); } }

	static int Gold { get { return VirtualCurrencyManager.GetCurrencyBalance("GoldCoins"); } }

	static int Silver { get { return VirtualCurrencyManager.GetCurrencyBalance("NormalCoins"); } }

	/// <summary>Starts the game up to the menu; settled: the starter gift and today's reward already taken.</summary>
	static void StartMenu(bool settled = true)
	{
		// With settled false, neither key is written. The starter gift, and after it the daily
		// reward, then open at start.
		if (settled)
		{
			PlayerPrefs.SetInt("GetStarterPack", 1);
			PlayerPrefs.SetString("LastTakenDailyReward", Today);
		}
		Program.Start();
		// Waiting on both the scene name and the instance makes sure the controller found belongs
		// to the menu scene.
		Assert.True(TestWorld.RunUntil(() => SceneManager.GetActiveScene().name == "Menu3.0" && MenuController.instance != null));
		Program.Wait(1);
	}

	static void AddGold(int amount)
	{
		VirtualCurrencyManager.AddCurrencyBalance("GoldCoins", amount);
	}

	static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	static string Text(string path)
	{
		return Program.Find(path).GetComponent<TextMesh>().text;
	}

	/// <summary>Taps one of the copies a script made from a prefab (they share one name) as the host names it, NAME#k.</summary>
	static void TapCopy<T>(Func<T, bool> which) where T : Component
	{
		// LINQ First throws if no copy matches. NameOf turns the chosen object into the NAME#k
		// name that Program.Tap resolves.
		Program.Tap(Program.NameOf(Object.FindObjectsOfType<T>().First(which).gameObject));
	}

	/// <summary>OK on a buy popup; the popup's buttons lock other taps for half a second.</summary>
	static void Confirm(string popup = "BuyItemGoldPopup")
	{
		// The popup name is prefixed so the OK is that popup's own Button1.
		Program.Tap(popup + "/Button1");
		Program.Wait(0.5f);
	}

	/// <summary>
	/// A finger on a strip's card as the engine reports it: down at the screen's centre, then a frame
	/// at each x offset (pixels), lifted at the last one when lift is set.
	/// </summary>
	static void Finger(Component card, bool lift, params float[] xs)
	{
		// Index -1 is the press at offset 0. For example, Finger(card, true, -21, -42) presses at
		// x 640, drags a frame at 619 and lifts at 598. Each step moves the mouse and runs one
		// frame before the message is sent.
		for (int i = -1; i < xs.Length; i++)
		{
			Input.SetMouse(new Vector3(640 + (i < 0 ? 0 : xs[i]), 360, 0), false);
			Engine.Frame(Program.FrameTime);
			// The first step sends OnMouseDown. The last step sends OnMouseUp only when lift is
			// set, and every other step sends OnMouseDrag.
			card.SendMessage(i < 0 ? "OnMouseDown" : lift && i == xs.Length - 1 ? "OnMouseUp" : "OnMouseDrag");
		}
	}

	static void OpenArmory()
	{
		Program.Tap("MissionPlay");
		// The armory opens over half a second. Its PlayButton must be found before the caller goes
		// on.
		Program.Wait(0.5f);
		Assert.True(Shown("MissionArmory/PlayButton"));
	}

	[Fact]
	public void ALaterStartGivesTheStarterGiftThenShowsTheDailyReward()
	{
		// The unsettled start shows the starter gift first and keeps the daily reward back until
		// the gift is taken.
		StartMenu(settled: false);
		Assert.True(Shown("StarterGift"));
		Assert.False(Shown("DailyRewardController/Fade"));
		Program.Tap("GetNowButton");
		Program.Wait(1);
		Assert.False(Shown("StarterGift"));
		Assert.Equal(1, PlayerPrefs.GetInt("GetStarterPack"));
		// The gift adds 1000 silver and 10 gold to the starting 1000 and 10, and owns gun 2. The
		// upper bar's label is refreshed to match.
		Assert.Equal(2000, Silver);
		Assert.Equal(20, Gold);
		Assert.True(GunData.GunIsBought(2));
		Assert.Equal("2000", Text("UpperBarcontroller/NormalCoins"));
		// The daily reward waited for the gift; showing it claims today.
		Assert.True(Shown("DailyRewardController/Fade"));
		Assert.Equal(Today, PlayerPrefs.GetString("LastTakenDailyReward"));
	}

	[Fact]
	public void TheDailyRewardShowsTodaysStarAndClosesByItsButton()
	{
		PlayerPrefs.SetInt("GetStarterPack", 1);
		// With a login dated yesterday and RewardNo 1, the start raises the streak to 2. Star 2 is
		// then coloured gold and star 1 grey.
		PlayerPrefs.SetString("LastLoginDailyReward", DateTime.Now.Date.AddDays(-1).ToString());
		PlayerPrefs.SetInt("RewardNo", 1);
		StartMenu(settled: false);
		Assert.True(Shown("DailyRewardController/Fade"));
		Assert.Equal(2, DailyRewardController.RewardNo);
		SpriteRenderer[] stars = Object.FindObjectOfType<DailyRewardController>().Stars;
		Assert.Equal(new Color(0.8f, 0.61f, 0.01f), stars[2].color);
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f), stars[1].color);
		Program.Tap("CloseRewardPaneButton");
		Program.Wait(0.5f);
		Assert.False(Shown("DailyRewardController/Fade"));
	}

	[Fact]
	public void APendingLevelUpPaysItsRewardAndCheckItOpensTheWeapon()
	{
		// Level 3 with the level-up popup last shown for level 2 makes the popup open at start.
		PlayerPrefs.SetInt("PlayerLevel", 3);
		PlayerPrefs.SetInt("LvlShowPopup", 2);
		PlayerPrefs.SetInt("gameCounter", 3);
		StartMenu();
		Assert.True(Shown("levelUP"));
		Assert.Equal("x500", Text("levelUP/SilverReward"));
		// The level-up reward adds 500 silver, 2 gold and 3 fire-rate boosts, and LvlShowPopup is
		// moved to 3 so the popup does not show again.
		Assert.Equal(1500, Silver);
		Assert.Equal(12, Gold);
		Assert.Equal(3, Global.GetBoostAmount(BoostEnum.FIRE_RATE_UP));
		Assert.Equal(3, Global.LvlShowPopup);
		Program.Tap("CheckItButton");
		Assert.False(Shown("levelUP"));
		Assert.True(ShowWeaponPaneButton.ShowNewIco);
		// Check it closes the popup, raises the weapon button's new icon and focuses gun 3 in the
		// weapon pane.
		Assert.Equal(3, WeaponController.IDFocus);
	}

	[Fact]
	public void APinTapShowsItsMissionAndADoubleTapOpensTheArmory()
	{
		StartMenu();
		Assert.Equal("关卡: " + MissionData.GetMissionName(1), Text("MissionPopup/Name"));
		// The first tap on pin 2 only selects mission 2 and fills the popup. The armory opens on a
		// second tap of the same pin.
		TapCopy<MissionOnMapv2>(p => p.Nr == 2);
		Assert.Equal(2, MissionData.MissionToRun);
		Assert.Equal("关卡: " + MissionData.GetMissionName(2), Text("MissionPopup/Name"));
		Assert.False(Shown("MissionArmory/PlayButton"));
		TapCopy<MissionOnMapv2>(p => p.Nr == 2);
		Program.Wait(0.5f);
		Assert.True(Shown("MissionArmory/PlayButton"));
		Assert.True(Shown("MissionArmory/Fade"));
	}

	[Fact]
	public void TheBossPinKeepsItsOwnPlace()
	{
		PlayerPrefs.SetInt("MissionToBoss", 0);
		StartMenu();
		MissionController map = MissionController.instance;
		// The boss pin must stand on the MissionPlace object its saved place number names, one of
		// places 0 to 7.
		int place = BossMissionsData.GetBossMissionPlaceHolder(map.BossOnMap.Nr);
		Assert.InRange(place, 0, 7);
		Assert.Equal(Program.Find("MissionPlace" + place).transform.position, map.BossOnMap.transform.position);
		// Mission 1 keeps the place the map gives it.
		Assert.Equal(3, MissionData.GetMissionPlaceHolder(1));
	}

	[Fact]
	public void ABossWhoseSavedPlaceWasTakenIsPlacedAnew()
	{
		PlayerPrefs.SetInt("MissionToBoss", 0);
		// The boss saved place 3, which the map keeps for mission 1.
		BossMissionsData.SetBossMissionPlaceHolder(MissionData.GetBossMission(), 3);
		StartMenu();
		MissionController map = MissionController.instance;
		int place = BossMissionsData.GetBossMissionPlaceHolder(map.BossOnMap.Nr);
		Assert.NotEqual(3, place);
		Assert.Equal(Program.Find("MissionPlace" + place).transform.position, map.BossOnMap.transform.position);
		Assert.Equal("关卡: " + MissionData.GetMissionName(1), Text("MissionPopup/Name"));
	}

	[Fact]
	public void MissionsPastNinetyKeepTheirOwnPlaces()
	{
		// With missions 1 to 89 done, the map shows pins numbered 90 to 92. Each must have its own
		// place and stand on it.
		for (int m = 1; m <= 89; m++)
			PlayerPrefs.SetInt("Mission" + m + "Done", 1);
		StartMenu();
		// Pins 91 and 92 play mission 90's data but keep a place each, under the number shown.
		MissionOnMapv2[] pins = MissionController.instance.missionOnMapv2;
		Assert.Equal(new[] { 90, 91, 92 }, pins.Select(p => p.NrTxt));
		Assert.Equal(3, pins.Select(p => MissionData.GetMissionPlaceHolder(p.NrTxt)).Distinct().Count());
		foreach (MissionOnMapv2 pin in pins)
			Assert.Equal(Program.Find("MissionPlace" + MissionData.GetMissionPlaceHolder(pin.NrTxt)).transform.position, pin.transform.position);
	}

	[Fact]
	public void TheArmoryEquipsAnOwnedGunAndBuysTheSecondarySlot()
	{
		// Gun 2 is owned before the start, and the added 20 gold makes 30. The secondary slot's 25
		// gold leaves 5.
		PlayerPrefs.SetInt("Gun2IsBought", 1);
		StartMenu();
		AddGold(20);
		OpenArmory();
		Program.Tap("EquipPrimaryWeapon");
		Program.Wait(0.2f);
		// Picking gun 2's stamp equips it as primary, shows its name in the armory and closes the
		// picker.
		TapCopy<GunChoosenStamp>(g => g.GunNum == 2);
		Assert.Equal(2, GunData.GetPrimaryWeapon());
		Assert.Equal(GunData.GetGunName(2), Text("MissionArmory/PrimaryGunName"));
		Assert.False(Shown("GunSelect"));
		Program.Tap("EquipSecondaryWeapon");
		Assert.Equal("25", Text("PopupController/BuyItemGoldPopupAmount"));
		Confirm();
		Assert.True(GunData.SecondaryGunIsUnlocked());
		Assert.Equal(5, Gold);
	}

	[Fact]
	public void TheArmoryBuysAndEquipsABoostAndItemsThenStartsTheMission()
	{
		StartMenu();
		// The added 30 gold makes 40. The purchases follow in the order of the sum below: the
		// DOUBLE CASH pack for 10 (giving 2 boosts), boost slot 1 for 5, a grenade for 4 and a
		// medkit for 3, which leaves 18.
		AddGold(30);
		OpenArmory();
		Program.Tap("BoostButton6");
		Assert.Equal("DOUBLE CASH", Text("MissionArmory/BoostDesc"));
		Program.Tap("BuyBoostButton");
		Confirm();
		Assert.Equal(2, Global.GetBoostAmount(BoostEnum.DOUBLE_CASH));
		Program.Tap("UnequipBoost1");
		Confirm();
		Assert.True(BoostData.GetBoostSlotUnlocked(1));
		Program.Tap("EquipBoostButton");
		Program.Tap("BuyOneGrenade");
		Confirm();
		Program.Tap("BuyOneMedKit");
		Confirm();
		Assert.Equal(4, Global.Grenade);
		Assert.Equal(4, Global.Medkit);
		Assert.Equal(40 - 10 - 5 - 4 - 3, Gold);
		Program.Tap("PlayButton");
		// Starting the mission stores the equipped boost in Boost0.
		Assert.Equal((int)BoostEnum.DOUBLE_CASH, PlayerPrefs.GetInt("Boost0"));
		// LoadGame's loading card (the mission side) is up.
		Assert.True(TestWorld.RunUntil(() => Object.FindObjectOfType<LoadingGame>() != null));
	}

	[Fact]
	public void TheArmoryUpgradesAndRepairsArmorFromLevelFive()
	{
		StartMenu();
		OpenArmory();
		// At level 1 the armor is locked. The pane is closed and the level raised before it is
		// reopened.
		Assert.Equal("5级解锁。", Text("MissionArmory/ArmorDesc"));
		Program.Back();
		PlayerPrefs.SetInt("PlayerLevel", 5);
		OpenArmory();
		Assert.Equal("健康 0/60", Text("MissionArmory/ArmorDesc"));
		// The upgrade costs 1 gold (10 to 9) and raises the armor to level 2 and 70 of 70. The 4
		// seconds let the upgrade finish before the label is read.
		Program.Tap("ArmorUpgradeButton");
		Confirm();
		Program.Wait(4);
		Assert.Equal(9, Gold);
		Assert.Equal(2, Global.ArmorLv);
		Assert.Equal("健康 70/70", Text("MissionArmory/ArmorDesc"));
		// At 65 of 70, the repair is priced at 200 silver and brings it to 70 (1000 to 800).
		PlayerPrefs.SetInt("Armor", 65);
		Program.Tap("ArmorRepairButton");
		Assert.Equal("200", Text("PopupController/BuyItemNormalPopupAmount"));
		Confirm("BuyItemNormalPopup");
		Program.Wait(1);
		Assert.Equal(800, Silver);
		Assert.Equal(70, Global.Armor);
	}

	[Fact]
	public void TheShopOpensOnATabAndItsTabsSwitch()
	{
		PlayerPrefs.SetInt("Medkit", 4);
		StartMenu();
		// The shop slides in for 0.8 s: taps wait for it.
		Program.Tap("SilverShopButton");
		Program.Wait(1);
		Assert.True(Shown("ShopController/Fade"));
		Assert.True(Shown("SilverMenu"));
		Assert.False(Shown("GoldMenu"));
		// The items tab replaces the silver tab. Its counters show the medkit and grenade amounts.
		Program.Tap("ItemIco");
		Assert.True(Shown("ItemsMenu"));
		Assert.False(Shown("SilverMenu"));
		Assert.Equal("x7", Text("ItemsMenu/ShopItemController/MedkitAmount"));
		Assert.Equal("x3", Text("ItemsMenu/ShopItemController/GranadeAmount"));
		Program.Tap("GoldShopButton");
		Assert.True(Shown("GoldMenu"));
		// The map's go-to-shop button opens its tab under the first purchase bonus.
		Program.Back();
		Program.Wait(1);
		Program.Tap("GoToShopButton");
		Program.Wait(1);
		Assert.True(Shown("GoldMenu"));
		// Reached from the map's button, the shop opens on the gold tab with FirstPurchaseBonus
		// moved to (0, 0, -100).
		Assert.Equal(new Vector3(0, 0, -100), Program.Find("FirstPurchaseBonus").transform.position);
	}

	[Fact]
	public void TheShopSellsItemsAndBoostsForGold()
	{
		StartMenu();
		// The added 10 gold makes 20. Grenade item 6 costs 4 and the DOUBLE CASH pack 10, leaving
		// 6.
		AddGold(10);
		Program.Tap("GoldShopButton");
		Program.Wait(1);
		Program.Tap("ItemIco");
		TapCopy<ShopItem>(i => i.ID == 6);
		Assert.Equal("4", Text("PopupController/BuyItemGoldPopupAmount"));
		Confirm();
		Assert.Equal(4, Global.Grenade);
		Assert.Equal("x4", Text("ItemsMenu/ShopItemController/GranadeAmount"));
		Program.Tap("BoostIco");
		TapCopy<BoostItem>(b => b.boost == BoostEnum.DOUBLE_CASH);
		Confirm();
		Assert.Equal(2, Global.GetBoostAmount(BoostEnum.DOUBLE_CASH));
		Assert.Equal(20 - 4 - 10, Gold);
	}

	[Fact]
	public void TheShopStripsSnapAStepAFrameAfterAFlingAndHoldStillUnderAFinger()
	{
		StartMenu();
		Program.Tap("GoldShopButton");
		Program.Wait(1);
		// The same checks run on the items, boosts and packs strips. card re-finds a card each
		// time it is called, after the tab has switched.
		foreach (var (tab, strip, card) in new (string, ShopPosition, Func<Component>)[] {
			("ItemIco", ShopItemController.instance, () => Object.FindObjectOfType<ShopItem>()),
			("BoostIco", BoostItemController.instance, () => Object.FindObjectOfType<BoostItem>()),
			("PackIco", SpecialPackShopController.instance, () => Object.FindObjectsOfType<SpecialOfferButton>().First(b => b.IsShopItem)) })
		{
			Program.Tap(tab);
			// Lifted still moving 21 pixels a frame: the fling carries it on and it snaps 0.08 a frame.
			Finger(card(), true, -21, -42);
			// The loop's increment updates last after each frame, so longest is the biggest change
			// in actualPosition over any single frame of the 30.
			float last = strip.actualPosition, longest = 0;
			for (int i = 0; i < 30; i++, last = strip.actualPosition)
			{
				Engine.Frame(Program.FrameTime);
				longest = Math.Max(longest, Math.Abs(strip.actualPosition - last));
			}
			// The fling must have settled on the next card, -1, and never moved more than 0.08 to
			// 0.083 in a frame.
			Assert.Equal(-1, strip.actualPosition);
			Assert.InRange(longest, 0.08f, 0.083f);
			// Dragged back and let go still it snaps again, and a finger put down stops it.
			Finger(card(), true, Enumerable.Repeat(100f, 16).ToArray());
			Finger(card(), false, 0);
			float held = strip.actualPosition;
			Finger(card(), false, 0, 0, 0);
			Assert.InRange(held, -0.9f, -0.7f);
			Assert.Equal(held, strip.actualPosition);
		}
	}

	[Fact]
	public void AStripShownAgainScrollsToItsFocusFromWhereItWasLeft()
	{
		StartMenu();
		// Each strip is dragged a card on, then shown again: it scrolls back to its first card.
		Action<ShopPosition, string, float, Action> dragThenShow = (strip, card, dy, show) =>
		{
			// A dy of 0 means a horizontal drag of -300 pixels, and any other dy a vertical drag
			// of that many. Either must move the strip to -1 before show runs.
			Program.Drag(card, dy == 0 ? -300 : 0, dy);
			Assert.Equal(-1, strip.actualPosition);
			show();
			Program.Wait(0.5f);
			Assert.Equal(0, strip.actualPosition);
		};
		Program.Tap("GoldShopButton");
		Program.Wait(1);
		BankItemsController bank = ShopController.instance.goldItemsController;
		dragThenShow(bank, Program.NameOf(Object.FindObjectOfType<BankItem>().gameObject), 0, bank.Show);
		Program.Tap("PackIco");
		dragThenShow(SpecialPackShopController.instance, "CurrencyPackPrefab(Clone)", 0, SpecialPackShopController.instance.Show);
		Program.Back();
		Program.Wait(1);
		OpenArmory();
		Program.Tap("EquipPrimaryWeapon");
		// The gun picker scrolls vertically, so its fourth copy is dragged 200 pixels.
		dragThenShow(GunSelect.instance, "GunPrefab(Clone)#4", 200, GunSelect.instance.Show);
	}

	[Fact]
	public void TheSlotButtonOpensTheWheelsAndAFreeSpinPaysOnce()
	{
		StartMenu();
		Program.Tap("SlotButton");
		Program.Wait(0.5f);
		Assert.True(Shown("FreeSpinButton1"));
		int silver = Silver, gold = Gold, items = Global.Grenade + Global.Medkit;
		Program.Tap("FreeSpinButton1");
		// 5.5 seconds let the free spin finish. It dates Drum1 today and pays at least one kind of
		// prize.
		Program.Wait(5.5f);
		Assert.Equal(Today, PlayerPrefs.GetString("Drum1"));
		Assert.True(Silver > silver || Gold > gold || Global.Grenade + Global.Medkit > items || Global.GetBoostAmount(BoostEnum.DOUBLE_CASH) > 0);
		// Wheel 1 now asks for gold; the other wheels are still free.
		Assert.False(Shown("FreeSpinButton1"));
		Assert.True(Shown("SpinButton1"));
		Assert.True(Shown("FreeSpinButton2"));
		gold = Gold;
		Program.Tap("SpinButton1");
		// Wheel 1's paid spin takes 2 gold.
		Assert.Equal(gold - 2, Gold);
	}

	[Fact]
	public void BackClosesThePaneOrTogglesTheExitPopup()
	{
		StartMenu();
		// On the map, Back opens the exit popup. No closes it, and the slot pane is closed by its
		// own back button.
		Program.Back();
		Assert.True(Shown("ExitPopup"));
		Program.Tap("ExitNoButton");
		Assert.False(Shown("ExitPopup"));
		Program.Tap("SlotButton");
		Program.Wait(0.5f);
		Assert.True(Shown("SlotController"));
		Program.Tap("BackButton");
		Program.Wait(0.5f);
		Assert.False(Shown("SlotController"));
		OpenArmory();
		Program.Tap("BuyOneGrenade");
		// In the armory, Back first closes only the buy popup. A second Back closes the armory
		// without asking to exit, and a third opens the exit popup again.
		Program.Back();
		Assert.False(Shown("BuyItemGoldPopup"));
		Assert.True(Shown("MissionArmory/PlayButton"));
		Program.Back();
		Program.Wait(0.5f);
		Assert.False(Shown("MissionArmory/PlayButton"));
		Assert.False(Shown("ExitPopup"));
		Program.Back();
		Program.Tap("ExitFromGameButton");
		Assert.True(Engine.HasQuit);
	}

	// The rules the jobs rest on.

	[Fact]
	public void PurchasesShortOfCoinsShowTheGamesPopupWhoseOkOpensTheShopTab()
	{
		StartMenu();
		OpenArmory();
		// With 10 gold against 25, OK on the shortage popup opens the shop's gold tab and buys
		// nothing.
		Program.Tap("EquipSecondaryWeapon");
		Assert.Equal("你没有足够的金子!", Text("PopupController/BuyItemGoldPopupDesc"));
		Assert.Equal("25", Text("PopupController/BuyItemGoldPopupAmount"));
		Confirm();
		Program.Wait(1);
		Assert.True(Shown("ShopController/Fade"));
		Assert.True(Shown("GoldMenu"));
		Assert.False(Shown("SilverMenu"));
		Assert.False(GunData.SecondaryGunIsUnlocked());
		Assert.Equal(10, Gold);
		// Armour unlocks at level 5.
		Global.Lvl = 5;
		OpenArmory();
		// At level 5 the armor repair is priced at 1250 silver, more than the 1000 held. Its
		// shortage OK opens the silver tab, and the armor stays 0.
		Program.Tap("ArmorRepairButton");
		Assert.Equal("你没有足够的银币!", Text("PopupController/BuyItemNormalPopupDesc"));
		Assert.Equal("1250", Text("PopupController/BuyItemNormalPopupAmount"));
		Confirm("BuyItemNormalPopup");
		Program.Wait(1);
		Assert.True(Shown("SilverMenu"));
		Assert.False(Shown("GoldMenu"));
		Assert.Equal(1000, Silver);
		Assert.Equal(0, Global.Armor);
	}

	[Fact]
	public void APopupOpenedByAnotherPopupsOkKeepsItsOwnOk()
	{
		StartMenu();
		bool done = false;
		// The first popup's OK callback opens a second info popup. That popup must keep its own OK
		// text and callback rather than the first one's.
		PopupController.instance.ShowInfoPopup("first", () => PopupController.instance.ShowInfoPopup("second", () => done = true));
		Confirm("InfoPupup");
		Assert.Equal("second", Text("PopupController/InfoPopupDesc"));
		Confirm("InfoPupup");
		Assert.True(done);
	}

	[Fact]
	public void BoostsLockedAboveThePlayersLevelAreRefused()
	{
		StartMenu();
		// The added 90 gold makes 100. Boost 4 is refused at level 1 with an info popup in both
		// the buy and the equip path, and the shop refuses POWER_UP without a buy popup.
		AddGold(90);
		OpenArmory();
		Program.Tap("BoostButton4");
		Program.Tap("BuyBoostButton");
		Assert.Contains("解锁在等级 2", Text("PopupController/InfoPopupDesc"));
		Assert.False(Shown("BuyItemGoldPopup"));
		Program.Tap("InfoPupup/Button1");
		Program.Wait(0.5f);
		Program.Tap("EquipBoostButton");
		Assert.True(Shown("InfoPupup"));
		Program.Tap("GoldShopButton");
		Program.Wait(1);
		Program.Tap("BoostIco");
		TapCopy<BoostItem>(b => b.boost == BoostEnum.POWER_UP);
		Assert.False(Shown("BuyItemGoldPopup"));
		Assert.Equal(100, Gold);
		Assert.Equal(0, Global.GetBoostAmount(BoostEnum.POWER_UP));
		// Once the level reaches 2, the same shop tap offers POWER_UP for 8 gold.
		PlayerPrefs.SetInt("PlayerLevel", 2);
		TapCopy<BoostItem>(b => b.boost == BoostEnum.POWER_UP);
		Assert.Equal("8", Text("PopupController/BuyItemGoldPopupAmount"));
	}

	[Fact]
	public void TheDailyRewardStreakGrowsDayByDayAndResetsAfterAGap()
	{
		// Dates the last login the given number of days back, then reads the streak through
		// GetRewardNo.
		Func<int, int> loginDaysAgo = days =>
		{
			PlayerPrefs.SetString("LastLoginDailyReward", DateTime.Now.Date.AddDays(-days).ToString());
			return DailyRewardController.GetRewardNo();
		};
		Assert.Equal(0, DailyRewardController.GetRewardNo());
		// Yesterday raises the streak from 0 to 1. Reading again without a new date keeps it at 1.
		// Yesterday again gives 2, two days back keeps 2, and three days back resets it to 0.
		Assert.Equal(1, loginDaysAgo(1));
		Assert.Equal(1, DailyRewardController.GetRewardNo());
		Assert.Equal(2, loginDaysAgo(1));
		Assert.Equal(2, loginDaysAgo(2));
		Assert.Equal(0, loginDaysAgo(3));
		// From 4, a login yesterday still reads 4.
		DailyRewardController.RewardNo = 4;
		Assert.Equal(4, loginDaysAgo(1));
		Assert.True(DailyRewardController.CanGetDailyReward());
		// Taking the reward blocks another claim until LastTakenDailyReward is dated before today.
		DailyRewardController.GetReward();
		Assert.False(DailyRewardController.CanGetDailyReward());
		PlayerPrefs.SetString("LastTakenDailyReward", DateTime.Now.Date.AddDays(-1).ToString());
		Assert.True(DailyRewardController.CanGetDailyReward());
	}

	[Fact]
	public void EachWheelSpinsFreeOnceADayThenForGoldOrAVideo()
	{
		// Wheels 1 and 3 were spun today and wheel 2 yesterday, so only wheel 2 is free.
		// SlotButton shows its new icon.
		PlayerPrefs.SetString("Drum1", Today);
		PlayerPrefs.SetString("Drum2", DateTime.Now.Date.AddDays(-1).ToString());
		PlayerPrefs.SetString("Drum3", Today);
		StartMenu();
		Assert.True(SlotButton.ShowNewIco);
		Program.Tap("SlotButton");
		Program.Wait(0.5f);
		Assert.False(Shown("FreeSpinButton1"));
		Assert.True(Shown("SpinButton1"));
		Assert.True(Shown("FreeSpinButton2"));
		// Wheel 3 costs 20 gold, more than the player has: only the video spin is offered.
		Assert.False(Shown("SpinButton3"));
		// The video spin answers with an unwatched-video message and charges no gold. Afterwards
		// every drum still reports CanSpin.
		Program.Tap("VideoSpinButton3");
		Assert.Equal("Video not watched", Text("PopupController/InfoPopupDesc"));
		Assert.Equal(10, Gold);
		Assert.False(Object.FindObjectsOfType<DrumController>().Any(d => !d.CanSpin()));
	}
}
