/*
 * Describes the rest of the menu scene in the same three tables as MenuPanesScene.cs. MenuObjects
 * lists objects with their components, MenuValues sets their fields, and MenuInactive names
 * further "Name.field" pairs. A generic Button's control names an object by its name, not by its
 * component, so "newRater" reaches the NewRaterController on PopupController/newRater. Several
 * lists are kept parallel by index: the map's places and their positions, the slot's spin lists
 * and drums, the shop's icons and scroll list, and the armory's boosts and boost buttons. An entry
 * added to one of these lists needs its partner in the others.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The menu scene, Menu3.0: its frame, the map, the armory, the shop, the slots and the remaining
/// buttons; MenuPanesScene.cs holds the other panes (mercenaries, weapons, daily tasks, gallery,
/// profile, options, free weapon, tutorial pages).
/// A "Button" entry is the scene's generic button: its control and methodToCall are in MenuValues.
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// The eight MissionPlace entries have no colon and so carry no component;
	/// MissionController.PlaceHoldersForMissions lists them by name. The four "#" entries have no
	/// parent path, unlike every other object. The buy popups' buttons are all named Button1 and
	/// Button2, as is InfoPupup's Button1, whose component is the Button1 type rather than Button,
	/// so keys of the form Button1.field are shared by every object with that name. BoostButton1 to
	/// BoostButton8 and UnequipBoost0 to UnequipBoost3 are separate entries because each takes its
	/// own boostenum or slot; UnequipBoost0 gets none and keeps the field's default.
	/// </summary>
	static readonly string[] MenuObjects = {
		// the menu's camera shows a world unit a pixel, as the layout's positions and UIFloatingElement expect
		"Camera:Camera,AudioListener,Ortho=360", "Clicker:Clicker",
		// the frame
		"MenuController:MenuController", "BackButton:Button",
		"UpperBarcontroller:UpperBarcontroller", "UpperBarcontroller/GoldShopButton:Button", "UpperBarcontroller/SilverShopButton:Button",
		"PopupController:PopupController",
		"PopupController/!BuyItemGoldPopup/Button1:Button", "PopupController/!BuyItemGoldPopup/Button2:Button",
		"PopupController/!BuyItemNormalPopup/Button1:Button", "PopupController/!BuyItemNormalPopup/Button2:Button",
		"PopupController/!InfoPupup/Button1:Button1",
		"PopupController/!ExitPopup/ExitNoButton:Button", "PopupController/!ExitPopup/ExitFromGameButton:ExitFromGameButton",
		"PopupController/!levelUP:LevelUP", "PopupController/!levelUP/CheckItButton:CheckItButton", "PopupController/!levelUP/CloseLevelUpPopup:CloseLevelUpPopup",
		"PopupController/newRater:NewRaterController",
		"PopupController/newRater/!MainWindow/MainStarsButton:Button", "PopupController/newRater/MainWindow/MainSendButton:Button",
		"PopupController/newRater/!FeedWindow/FeedSendButton:Button", "PopupController/newRater/!ClaimWindow/ClaimButton:Button", "PopupController/!AppRater/RateAppButton:RateAppButton", "PopupController/!AppRater/LaterButton:LaterButton",
		"PopupController/!SuggestionPopup/SuggestionPopupButton:SuggestionPopupButton", "PopupController/!SuggestionPopup/SuggestionPopupClose:SuggestionPopupClose",
		"PopupController/ClosePopup:ClosePopup",
		// the map: pins are copies of MissionOnMapv2Prefab on the places below
		"MissionController:MissionController",
		"MissionController/MissionPlace0", "MissionController/MissionPlace1", "MissionController/MissionPlace2", "MissionController/MissionPlace3",
		"MissionController/MissionPlace4", "MissionController/MissionPlace5", "MissionController/MissionPlace6", "MissionController/MissionPlace7",
		"MissionPopup:MissionPopup", "MissionPopup/MissionPlay:Button", "MissionPopup/MissionX:Button",
		"ButtonPlay:ButtonPlay", "ButtonBackMap:ButtonBackMap",
		// the armory
		"MissionArmory:MissionArmory", "MissionArmory/!GunSelect:GunSelect",
		"MissionArmory/EquipPrimaryWeapon:EquipWeapon", "MissionArmory/EquipSecondaryWeapon:EquipWeapon",
		"MissionArmory/BoostButton1:BoostButton", "MissionArmory/BoostButton2:BoostButton", "MissionArmory/BoostButton3:BoostButton",
		"MissionArmory/BoostButton4:BoostButton", "MissionArmory/BoostButton5:BoostButton", "MissionArmory/BoostButton6:BoostButton",
		"MissionArmory/BoostButton7:BoostButton", "MissionArmory/BoostButton8:BoostButton",
		"MissionArmory/EquipBoostButton:EquipBoostButton", "MissionArmory/BuyBoostButton:BuyBoostButton",
		"MissionArmory/UnequipBoost0:UnequipBoost", "MissionArmory/UnequipBoost1:UnequipBoost",
		"MissionArmory/UnequipBoost2:UnequipBoost", "MissionArmory/UnequipBoost3:UnequipBoost",
		"MissionArmory/BuyOneGrenade:BuyOneGrenade", "MissionArmory/BuyOneMedKit:BuyOneMedKit",
		"MissionArmory/ArmorUpgradeButton:Button", "MissionArmory/ArmorRepairButton:Button", "MissionArmory/PlayButton:PlayMission",
		// the shop: the tabs are its icons; each tab's menu holds its list
		"ShopController:ShopController", "ShopController/FirstPurchaseBonus:ShopFirstPurchaseBonus",
		"ShopController/Shop/ItemIco:ShopEnumButton", "ShopController/Shop/BoostIco:ShopEnumButton", "ShopController/Shop/PackIco:ShopEnumButton",
		"ShopController/Shop/GoldIco:ShopEnumButton", "ShopController/Shop/SilverIco:ShopEnumButton",
		"ShopController/Shop/ItemsMenu/ShopItemController:ShopItemController", "ShopController/Shop/BoostMenu/BoostItemController:BoostItemController",
		"ShopController/Shop/PackMenu/SpecialPackShopController:SpecialPackShopController",
		"#SpecialPackItemPrefab:SpecialOfferButton,Button", "#WeaponPackPrefab:SpecialOfferButton,Button",
		"#HugeWeaponPackPrefab:SpecialOfferButton,Button", "#CurrencyPackPrefab:SpecialOfferButton,Button",
		"ShopController/Shop/GoldMenu/goldItemsController:BankItemsController", "ShopController/Shop/SilverMenu/silverItemsController:BankItemsController",
		"ShopController/Shop/ScrollBar/ShopScrollBar:ShopScrollBar",
		"ShopController/SpecialOfferButton:SpecialOfferButton,Button", "ShopController/ShowActiveSpecialPack:ShowActiveSpecialPack,ButtonAnim", "GoToShopButton:GoToShopButton",
		// slots: three wheels, each with its free, gold and video spin
		"!SlotController:SlotController", "SlotButton:SlotButton",
		"SlotController/DrumController1:DrumController", "SlotController/DrumController2:DrumController", "SlotController/DrumController3:DrumController",
		"SlotController/FreeSpinButton1:FreeSpinButton", "SlotController/FreeSpinButton2:FreeSpinButton", "SlotController/FreeSpinButton3:FreeSpinButton",
		"SlotController/SpinButton1:SpinButton", "SlotController/SpinButton2:SpinButton", "SlotController/SpinButton3:SpinButton",
		"SlotController/VideoSpinButton1:VideoSpinButton", "SlotController/VideoSpinButton2:VideoSpinButton", "SlotController/VideoSpinButton3:VideoSpinButton",
		// the other panes and buttons (daily tasks, gallery, free weapon, tutorial: MenuPanesScene.cs)
		"DailyRewardController:DailyRewardController", "DailyRewardController/CloseRewardPaneButton:CloseRewardPaneButton",
		"!StarterGift:StarterGift", "StarterGift/GetNowButton:Button", "StarterGift/WatchVideoAdButton:Button",
		"FreeGoldButton:FreeGoldButton", "WatchVideo:WatchVideo", "MercenaryButton:MercenaryButton", "ShowWeaponPaneButton:ShowWeaponPaneButton",
		"NoteController:NoteController", "GameplayMissionStatus:GameplayMissionStatus", "GameplayMissionStatus/LvlBar:UiFill",
		"GameplayMissionStatus/ShareButton:ShareButton", "GameplayMissionStatus/!Window/CloseMissionStatus:Button",
	};

	/// <summary>
	/// Entry i of MenuController.levels lines up with LvToUnlock i + 2 in MissionArmory.Boosts.
	/// Entry 0, POWER_UP, is level 2 and entry 10, INFINITE_BULLETS, is level 12, while
	/// DOUBLE_CASH, unlocked at level 1, has no entry. The eight places form two rows of four, with
	/// x from -300 to 300 in steps of 200 and y at 150 and -150. Boosts' PriceGold and LvToUnlock
	/// repeat BoostObjects' Cost and LvLock boost by boost, so a price or level change belongs in
	/// both. BankItemsController keys use the component type, which covers both bank lists.
	/// </summary>
	static readonly Dictionary<string, object> MenuValues = new Dictionary<string, object>
	{
		// the frame's buttons
		["BackButton.control"] = "MenuController", ["BackButton.methodToCall"] = "HideCurrent",
		["GoldShopButton.control"] = "MenuController", ["GoldShopButton.methodToCall"] = "ShowShopGold",
		["SilverShopButton.control"] = "MenuController", ["SilverShopButton.methodToCall"] = "ShowShopSilver",
		["ExitNoButton.control"] = "PopupController", ["ExitNoButton.methodToCall"] = "ShowExitPopup",
		// the buy popups' OK and cancel (OK plays the coins sound; Button.OnTouchUp moves the tutorial on from pages 4 and 6)
		["Button1.control"] = "PopupController", ["Button1.methodToCall"] = "Button1", ["Button1.coins"] = true,
		["Button2.control"] = "PopupController", ["Button2.methodToCall"] = "Button2",
		// a level-up grants 3 of the boost that level unlocks
		["MenuController.levels"] = new object[] {
			new { boostEnum = BoostEnum.POWER_UP }, new { boostEnum = BoostEnum.FIRE_RATE_UP }, new { boostEnum = BoostEnum.DOUBLE_EXPERIENCE },
			new { boostEnum = BoostEnum.DOUBLE_FATAL }, new { }, new { }, new { boostEnum = BoostEnum.ARMOR_PIERCING_BULLET }, new { },
			new { boostEnum = BoostEnum.NO_RELOAD }, new { }, new { boostEnum = BoostEnum.INFINITE_BULLETS }, new { },
			new { }, new { }, new { }, new { }, new { }, new { }, new { }, new { },
		},
		// the map
		["MissionController.PlaceHoldersForMissions"] = new object[] {
			"MissionPlace0", "MissionPlace1", "MissionPlace2", "MissionPlace3", "MissionPlace4", "MissionPlace5", "MissionPlace6", "MissionPlace7" },
		["MissionPlace0.position"] = new Vector3(-300, 150, 0), ["MissionPlace1.position"] = new Vector3(-100, 150, 0),
		["MissionPlace2.position"] = new Vector3(100, 150, 0), ["MissionPlace3.position"] = new Vector3(300, 150, 0),
		["MissionPlace4.position"] = new Vector3(-300, -150, 0), ["MissionPlace5.position"] = new Vector3(-100, -150, 0),
		["MissionPlace6.position"] = new Vector3(100, -150, 0), ["MissionPlace7.position"] = new Vector3(300, -150, 0),
		["MissionPlay.control"] = "MissionPopup", ["MissionPlay.methodToCall"] = "Play",
		["MissionX.control"] = "MissionPopup", ["MissionX.methodToCall"] = "Close",
		// the armory: Boosts[8] is the empty slot, Boosts[9] the locked one
		["MissionArmory.BoostSlots"] = 4,
		["MissionArmory.Boosts"] = new object[] {
			new { name = "INFINITE BULLETS", ID = 1, BoostEnum = BoostEnum.INFINITE_BULLETS, PriceGold = 1000, LvToUnlock = 12 },
			new { name = "NO RELOAD", ID = 2, BoostEnum = BoostEnum.NO_RELOAD, PriceGold = 300, LvToUnlock = 10 },
			new { name = "ARMOR PIERCING BULLETS", ID = 3, BoostEnum = BoostEnum.ARMOR_PIERCING_BULLET, PriceGold = 500, LvToUnlock = 8 },
			new { name = "50% POWER UP", ID = 4, BoostEnum = BoostEnum.POWER_UP, PriceGold = 8, LvToUnlock = 2 },
			new { name = "30% FIRE RATE UP", ID = 5, BoostEnum = BoostEnum.FIRE_RATE_UP, PriceGold = 6, LvToUnlock = 3 },
			new { name = "DOUBLE CASH", ID = 6, BoostEnum = BoostEnum.DOUBLE_CASH, PriceGold = 10, LvToUnlock = 1 },
			new { name = "DOUBLE EXPERIENCE", ID = 7, BoostEnum = BoostEnum.DOUBLE_EXPERIENCE, PriceGold = 8, LvToUnlock = 4 },
			new { name = "DOUBLE FATAL", ID = 8, BoostEnum = BoostEnum.DOUBLE_FATAL, PriceGold = 5, LvToUnlock = 5 },
			new { name = "", ID = 0, BoostEnum = BoostEnum.NOPE }, new { name = "", ID = 9, BoostEnum = BoostEnum.LOCK },
		},
		["EquipSecondaryWeapon.weaponenum"] = WeaponEnum.Secondary,
		["BoostButton1.boostenum"] = BoostEnum.INFINITE_BULLETS, ["BoostButton2.boostenum"] = BoostEnum.NO_RELOAD,
		["BoostButton3.boostenum"] = BoostEnum.ARMOR_PIERCING_BULLET, ["BoostButton4.boostenum"] = BoostEnum.POWER_UP,
		["BoostButton5.boostenum"] = BoostEnum.FIRE_RATE_UP, ["BoostButton6.boostenum"] = BoostEnum.DOUBLE_CASH,
		["BoostButton7.boostenum"] = BoostEnum.DOUBLE_EXPERIENCE, ["BoostButton8.boostenum"] = BoostEnum.DOUBLE_FATAL,
		["UnequipBoost1.slot"] = 1, ["UnequipBoost2.slot"] = 2, ["UnequipBoost3.slot"] = 3,
		["ArmorUpgradeButton.control"] = "MissionArmory", ["ArmorUpgradeButton.methodToCall"] = "ArmorUpgrade",
		["ArmorRepairButton.control"] = "MissionArmory", ["ArmorRepairButton.methodToCall"] = "ArmorRepair",
		// the shop: its lists in ShopEnum order
		["ShopScrollBar.items"] = new object[] { "ShopItemController", "BoostItemController", "SpecialPackShopController", "goldItemsController", "silverItemsController" },
		["ItemIco.ShopEnum"] = ShopEnum.ITEMS, ["BoostIco.ShopEnum"] = ShopEnum.BOOSTS, ["PackIco.ShopEnum"] = ShopEnum.PACK,
		["GoldIco.ShopEnum"] = ShopEnum.GOLD, ["SilverIco.ShopEnum"] = ShopEnum.SILVER,
		// the shop's offer and its pack tiles: each buys its own pack; a tile shows the pack it is given
		["SpecialOfferButton.control"] = "SpecialOfferButton", ["SpecialOfferButton.methodToCall"] = "Buy",
		["SpecialPackItemPrefab.control"] = "SpecialPackItemPrefab", ["SpecialPackItemPrefab.methodToCall"] = "Buy", ["SpecialPackItemPrefab.IsShopItem"] = true,
		["WeaponPackPrefab.control"] = "WeaponPackPrefab", ["WeaponPackPrefab.methodToCall"] = "Buy", ["WeaponPackPrefab.IsShopItem"] = true,
		["HugeWeaponPackPrefab.control"] = "HugeWeaponPackPrefab", ["HugeWeaponPackPrefab.methodToCall"] = "Buy", ["HugeWeaponPackPrefab.IsShopItem"] = true,
		["CurrencyPackPrefab.control"] = "CurrencyPackPrefab", ["CurrencyPackPrefab.methodToCall"] = "Buy", ["CurrencyPackPrefab.IsShopItem"] = true,
		["ShopItemController.shopItemObjects"] = new object[] {
			new { FirstAmount = 10, SecondAmount = 10, Cost = 50 }, new { FirstAmount = 3, SecondAmount = 3, Cost = 17 },
			new { FirstAmount = 10, Cost = 33, SecondSprite = (Sprite)null }, new { FirstAmount = 10, Cost = 24, SecondSprite = (Sprite)null },
			new { FirstAmount = 3, Cost = 11, SecondSprite = (Sprite)null }, new { FirstAmount = 3, Cost = 8, SecondSprite = (Sprite)null },
			new { FirstAmount = 1, Cost = 4, SecondSprite = (Sprite)null }, new { FirstAmount = 1, Cost = 3, SecondSprite = (Sprite)null },
		},
		// the shop's boosts: the three permanent ones first
		["BoostItemController.BoostObjects"] = new object[] {
			new { boost = BoostEnum.INFINITE_BULLETS, LvLock = 12, UnlimitedUse = true, Cost = 1000 },
			new { boost = BoostEnum.NO_RELOAD, LvLock = 10, UnlimitedUse = true, Cost = 300 },
			new { boost = BoostEnum.ARMOR_PIERCING_BULLET, LvLock = 8, UnlimitedUse = true, Cost = 500 },
			new { boost = BoostEnum.POWER_UP, LvLock = 2, Cost = 8 }, new { boost = BoostEnum.FIRE_RATE_UP, LvLock = 3, Cost = 6 },
			new { boost = BoostEnum.DOUBLE_CASH, LvLock = 1, Cost = 10 }, new { boost = BoostEnum.DOUBLE_EXPERIENCE, LvLock = 4, Cost = 8 },
			new { boost = BoostEnum.DOUBLE_FATAL, LvLock = 5, Cost = 5 },
		},
		["goldItemsController.currency"] = CurrencyEnum.GoldCoins, ["silverItemsController.currency"] = CurrencyEnum.NormalCoins,
		["BankItemsController.bankSpritesGold"] = 5, ["BankItemsController.bankSpritesSilver"] = 5,
		// slots
		["SlotController.spins"] = new object[] { "SpinButton1", "SpinButton2", "SpinButton3" },
		["SlotController.freeSpins"] = new object[] { "FreeSpinButton1", "FreeSpinButton2", "FreeSpinButton3" },
		["SlotController.videoSpins"] = new object[] { "VideoSpinButton1", "VideoSpinButton2", "VideoSpinButton3" },
		["SlotController.GoldTextures"] = 5, ["SlotController.CashTextures"] = 5, ["SlotController.ItemsTextures"] = 10,
		["DrumController1.Weel"] = 1, ["DrumController2.Weel"] = 2, ["DrumController3.Weel"] = 3,
		["SpinButton1.drumController"] = "DrumController1", ["SpinButton2.drumController"] = "DrumController2", ["SpinButton3.drumController"] = "DrumController3",
		["FreeSpinButton1.drumController"] = "DrumController1", ["FreeSpinButton2.drumController"] = "DrumController2", ["FreeSpinButton3.drumController"] = "DrumController3",
		["VideoSpinButton1.drumController"] = "DrumController1", ["VideoSpinButton2.drumController"] = "DrumController2", ["VideoSpinButton3.drumController"] = "DrumController3",
		["SpinButton1.Gold"] = 2, ["SpinButton2.Gold"] = 5, ["SpinButton3.Gold"] = 20,
		// the map's go-to-shop button: the gold tab, with the first purchase bonus
		["GoToShopButton.note"] = true, ["GoToShopButton.placeToGo"] = ShopEnum.GOLD, ["GoToShopButton.GoToHighPrice"] = true,
		// the map's special pack button: one pack view per pack id
		["ShowActiveSpecialPack.specialPacks"] = new object[] { new { ID = 0 }, new { ID = 1 }, new { ID = 2 }, new { ID = 3 }, new { ID = 4 } },
		// the other panes
		["DailyRewardController.Stars"] = 5,
		["StarterGift.AdNoadObjects"] = 2,
		["GetNowButton.control"] = "StarterGift", ["GetNowButton.methodToCall"] = "GetNow",
		["WatchVideoAdButton.control"] = "StarterGift", ["WatchVideoAdButton.methodToCall"] = "WatchVideoAd",
		["CloseMissionStatus.control"] = "GameplayMissionStatus", ["CloseMissionStatus.methodToCall"] = "Close",
		// the new rater's windows
		["MainStarsButton.control"] = "newRater", ["MainStarsButton.methodToCall"] = "MainStars",
		["MainSendButton.control"] = "newRater", ["MainSendButton.methodToCall"] = "MainSend",
		["FeedSendButton.control"] = "newRater", ["FeedSendButton.methodToCall"] = "FeedSend",
		["ClaimButton.control"] = "newRater", ["ClaimButton.methodToCall"] = "Claim",
	};

	/// <summary>
	/// Entries take the "Name.field" form of MenuValues but carry no value, so a field counts only
	/// by being present. Four components appear, and DailyRewardController has two fields, Fade and
	/// Fadetutorial.
	/// </summary>
	static readonly HashSet<string> MenuInactive = new HashSet<string>
	{
		"PopupController.LevelUpTutorial", "PopupController.AppRaterThanks", "MissionArmory.Fade", "ShopController.Fade",
		"DailyRewardController.Fade", "DailyRewardController.Fadetutorial",
	};
}
