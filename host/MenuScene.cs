using System.Collections.Generic;

/// <summary>
/// The menu scene, Menu3.0: its frame, the map, the armory, the shop, the slots and the other panes
/// and buttons; MenuPanesScene.cs holds the mercenaries, weapons, profile and options panes.
/// </summary>
public static partial class Scenes
{
	static readonly string[] MenuObjects = {
		"Camera:Camera,AudioListener", "Clicker:Clicker",
		// the frame
		"MenuController:MenuController", "UpperBarcontroller:UpperBarcontroller", "PopupController:PopupController",
		"PopupController/!InfoPupup/Button1:Button1", "PopupController/!InfoPupup/Button2:Button2",
		"PopupController/!levelUP:LevelUP", "PopupController/!levelUP/CheckItButton:CheckItButton", "PopupController/!levelUP/CloseLevelUpPopup:CloseLevelUpPopup",
		"PopupController/newRater:NewRaterController", "PopupController/!AppRater/RateAppButton:RateAppButton", "PopupController/!AppRater/LaterButton:LaterButton",
		"PopupController/!SuggestionPopup/SuggestionPopupButton:SuggestionPopupButton", "PopupController/!SuggestionPopup/SuggestionPopupClose:SuggestionPopupClose",
		"PopupController/ClosePopup:ClosePopup",
		// the map
		"MissionController:MissionController", "MissionPopup:MissionPopup", "MissionPopup/ButtonPlay:ButtonPlay", "MissionPopup/ButtonBackMap:ButtonBackMap",
		// the armory
		"MissionArmory:MissionArmory", "MissionArmory/GunSelect:GunSelect", "MissionArmory/GunChoosenStamp:GunChoosenStamp",
		"MissionArmory/EquipWeapon:EquipWeapon", "MissionArmory/BoostButton:BoostButton", "MissionArmory/EquipBoostButton:EquipBoostButton",
		"MissionArmory/BuyBoostButton:BuyBoostButton", "MissionArmory/UnequipBoost:UnequipBoost", "MissionArmory/BuyOneGrenade:BuyOneGrenade",
		"MissionArmory/BuyOneMedKit:BuyOneMedKit", "MissionArmory/PlayMission:PlayMission",
		// the shop
		"ShopController:ShopController", "ShopController/ShopEnumButton:ShopEnumButton", "ShopController/ShopScrollBar:ShopScrollBar",
		"ShopController/ShopFirstPurchaseBonus:ShopFirstPurchaseBonus", "ShopController/goldItemsController:BankItemsController",
		"ShopController/silverItemsController:BankItemsController", "ShopController/packsController:BankItemsController",
		"ShopController/ShopItemController:ShopItemController", "ShopController/BoostItemController:BoostItemController",
		"ShopController/SpecialPackShopController:SpecialPackShopController", "ShopController/SpecialOfferButton:SpecialOfferButton",
		"ShopController/ShowActiveSpecialPack:ShowActiveSpecialPack", "GoToShopButton:GoToShopButton",
		// daily tasks
		"DailyTask:DailyTaskContoller", "DailyTask/ShowDailyTask:ShowDailyTask", "DailyTask/SharePopupMenu:SharePopupMenu",
		"DailyTask/CloseSharePopupMenu:CloseSharePopupMenu", "DailyTaskButton:DailyTaskButton",
		// slots
		"SlotController:SlotController", "SlotController/DrumController:DrumController", "SlotController/SpinButton:SpinButton",
		"SlotController/FreeSpinButton:FreeSpinButton", "SlotController/VideoSpinButton:VideoSpinButton", "SlotButton:SlotButton",
		// the other panes and buttons
		"DailyRewardController:DailyRewardController", "DailyRewardController/CloseRewardPaneButton:CloseRewardPaneButton",
		"GalleryController:GalleryController", "GalleryController/GallerySwipe:GallerySwipe", "GalleryButton:GalleryButton",
		"!StarterGift:StarterGift", "FreeWeaponPopupController:FreeWeaponPopupController", "FreeGoldButton:FreeGoldButton",
		"WatchVideo:WatchVideo", "MercenaryButton:MercenaryButton", "ShowWeaponPaneButton:ShowWeaponPaneButton",
		"NoteController:NoteController", "TutorialButtonController:TutorialButtonController",
		"BackButton:BoxCollider", "GameplayMissionStatus:GameplayMissionStatus",
	};

	static readonly Dictionary<string, object> MenuValues = new Dictionary<string, object>
	{
		["MenuController.levels"] = 20,
	};

	static readonly HashSet<string> MenuInactive = new HashSet<string>
	{
		"PopupController.BuyItemGoldPopup", "PopupController.BuyItemNormalPopup", "PopupController.ExitPopup",
		"PopupController.LevelUpTutorial", "PopupController.AppRaterThanks",
		"NewRaterController.MainWindow", "NewRaterController.FeedWindow", "NewRaterController.ClaimWindow",
	};
}
