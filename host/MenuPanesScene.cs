/*
 * Holds the menu panes' part of the scene description. MenuPaneObjects names each object and its
 * components, MenuPaneValues sets their fields, and MenuPaneInactive is the panes' counterpart to
 * MenuInactive; MenuScene.cs keeps the same three tables for the rest of the menu. An object entry
 * reads "path:Component,Component,Key=value", and a "/" places the object under one listed
 * earlier. A value key reads "Name.field", where Name is an object's last path segment. A string
 * value names another object, and an int given for a list field sets the list's length, as the
 * three upgrade stars show.
 */
using System.Collections.Generic;

/// <summary>
/// The menu scene's mercenaries, weapons, daily tasks, gallery, profile and options panes, the free
/// weapon quest and the tutorial pages (see MenuScene.cs).
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// Every nested entry comes after the entry for its parent. The five photos share the
	/// MercenaryPhoto component and differ only in the mercenaryEnum that MenuPaneValues gives
	/// them. dailyTask1 and dailyTask2 each carry a Task, a DailyTaskButton and a UiFill, while
	/// dailyTask3 has only its DailyTask. The three EquipGunController buttons and the quest's four
	/// buttons are generic Buttons, and their targets are set in MenuPaneValues. UiFill recurs for
	/// every progress bar here: the two task fills, the profile's LvlBar and both quest fills.
	/// </summary>
	static readonly string[] MenuPaneObjects = {
		// mercenaries
		"MercenaryController:MercenaryController", "MercenaryController/MecenaryDesc:MecenaryDesc",
		"MercenaryController/Mercenary1:MercenaryPhoto", "MercenaryController/Mercenary2:MercenaryPhoto", "MercenaryController/Mercenary3:MercenaryPhoto",
		"MercenaryController/Mercenary4:MercenaryPhoto", "MercenaryController/Mercenary5:MercenaryPhoto",
		"MercenaryController/MercenaryHireButton:MercenaryHireButton", "MercenaryController/MercenaryUnlockButton:MercenaryUnlockButton",
		"MercenaryController/MercenaryUpgradeButton:MercenaryUpgradeButton", "MercenaryController/MercenaryFreeButton:MercenaryFreeButton",
		"MercenaryController/MercenaryGoldUnlock:MercenaryGoldUnlock",
		// weapons
		"WeaponController:WeaponController", "WeaponController/GunSwipe:GunSwipe", "WeaponController/GunDesc:GunDesc",
		"WeaponController/WeaponStatisticsController:WeaponStatisticsController",
		"WeaponController/WeaponUnlockButton:WeaponUnlockButton", "WeaponController/WeaponGoldUnlockButton:WeaponGoldUnlockButton",
		"WeaponController/WeaponUpgradeButton:WeaponUpgradeButton", "WeaponController/WeaponEquipButton:WeaponEquipButton",
		"WeaponController/WeaponUnequipButton:WeaponUnequipButton", "WeaponController/WeaponAmmoButton:WeaponAmmoButton",
		"WeaponController/CoolDownWeaponButton:CoolDownWeaponButton",
		"WeaponController/EquipGunController:EquipGunController", "WeaponController/EquipGunController/PrimaryGunButton:Button",
		"WeaponController/EquipGunController/WeaponSecondary/SecondaryGunButton:Button",
		"WeaponController/EquipGunController/SecondaryUnlock/UnlockSecondaryButton:Button",
		// daily tasks (a claim goes through DailyTaskButton to DailyTaskController)
		"ShowDailyTask:ShowDailyTask", "DailyTask:DailyTaskContoller", "DailyTask/DailyTaskController:DailyTaskController",
		"DailyTask/dailyTask1:DailyTask,Task", "DailyTask/dailyTask1/TaskButton1:DailyTaskButton", "DailyTask/dailyTask1/Fill1:UiFill",
		"DailyTask/dailyTask2:DailyTask,Task", "DailyTask/dailyTask2/TaskButton2:DailyTaskButton", "DailyTask/dailyTask2/Fill2:UiFill",
		"DailyTask/dailyTask3:DailyTask",
		"DailyTask/!SharePopupMenu:SharePopupMenu", "DailyTask/SharePopupMenu/CloseSharePopupMenu:CloseSharePopupMenu",
		// gallery
		"GalleryButton:GalleryButton", "GalleryController:GalleryController", "GalleryController/GallerySwipe:GallerySwipe",
		// profile
		"ProfilButton:ProfilButton", "ProfilController:ProfilController", "ProfilController/LvlBar:UiFill",
		"ProfilController/ProfilTab:ProfilEnumButton", "ProfilController/AchievementsTab:ProfilEnumButton",
		// options
		"OptionsButton:OptionsButton", "OptionsController:OptionsController", "OptionsController/MusicButton:MusicButton",
		"OptionsController/SoundButton:SoundButton",
		// the sensitivity slider: a track 400 wide at the origin, its bar a tenth of it
		"OptionsController/SensitivityButton:SensitivityButton,Scale=400 40 1", "OptionsController/SensitivityButton/SensitivityBar:SpriteRenderer,Scale=0.1 1 1",
		"OptionsController/NotificationButton:NotificationButton", "OptionsController/PrivacyPolicyButton:PrivacyPolicyButton",
		"MenuMusic:AudioSource,SoundAudioSource",
		// the free weapon quest: the map marker opens the popup
		"FreeWeaponPopupController:FreeWeaponPopupController", "FreeWeaponPopupController/QuestOnMap:Button",
		"FreeWeaponPopupController/QuestOnMap/buttonProgressFill:UiFill",
		"FreeWeaponPopupController/InProgressPopup/ProgressFill:UiFill", "FreeWeaponPopupController/InProgressPopup/CloseProgressPopup:Button",
		"FreeWeaponPopupController/CompletePopup/ClaimWeaponButton:Button", "FreeWeaponPopupController/CompletePopup/CloseCompletePopup:Button",
		// tutorial
		"TutorialButtonController:TutorialButtonController",
	};

	/// <summary>
	/// Keys reach objects by their last path segment, so "Mercenary2.mercenaryEnum" sets
	/// MercenaryController/Mercenary2. Mercenary1 and ProfilTab get no entry and keep their field's
	/// default. The mercenary and weapon button fields name objects by their segments as written in
	/// MenuPaneObjects, so renaming an object there means renaming it here as well. TaskButton1 and
	/// TaskButton2 carry IDs 1 and 2 and are tied to dailyTask1 and dailyTask2 through those tasks'
	/// Button fields. The counts of 5 for mercenarys and Models give one entry per photo.
	/// </summary>
	static readonly Dictionary<string, object> MenuPaneValues = new Dictionary<string, object>
	{
		["MenuController.TutorialPages"] = 14,
		// mercenaries: the pane's buttons, and the portrait each photo focuses
		["MercenaryController.mercenarys"] = 5, ["MercenaryController.Models"] = 5,
		["MercenaryController.ButtonHire"] = "MercenaryHireButton", ["MercenaryController.ButtonUnlock"] = "MercenaryUnlockButton",
		["MercenaryController.ButtonUpgrade"] = "MercenaryUpgradeButton", ["MercenaryController.ButtonFree"] = "MercenaryFreeButton",
		["MercenaryController.ButtonGoldUnlock"] = "MercenaryGoldUnlock",
		["Mercenary2.mercenaryEnum"] = MercenaryEnum.MERCENARY2, ["Mercenary3.mercenaryEnum"] = MercenaryEnum.MERCENARY3,
		["Mercenary4.mercenaryEnum"] = MercenaryEnum.MERCENARY4, ["Mercenary5.mercenaryEnum"] = MercenaryEnum.MERCENARY5,
		// weapons: the pane's buttons, three upgrade stars, a bar colour a level, the equip picker's buttons
		["WeaponController.UnlockButton"] = "WeaponUnlockButton", ["WeaponController.UnlockGoldButton"] = "WeaponGoldUnlockButton",
		["WeaponController.UpgradeButton"] = "WeaponUpgradeButton", ["WeaponController.EquipButton"] = "WeaponEquipButton",
		["WeaponController.UnequipButton"] = "WeaponUnequipButton", ["WeaponController.AmmoButton"] = "WeaponAmmoButton",
		["GunDesc.StarsBg"] = 3, ["GunDesc.Stars"] = 3, ["WeaponStatisticsController.Upgrade"] = 4,
		["PrimaryGunButton.control"] = "EquipGunController", ["PrimaryGunButton.methodToCall"] = "PrimaryGun",
		["SecondaryGunButton.control"] = "EquipGunController", ["SecondaryGunButton.methodToCall"] = "SecondaryGun",
		["UnlockSecondaryButton.control"] = "EquipGunController", ["UnlockSecondaryButton.methodToCall"] = "UnlockSecondary",
		// daily tasks
		["dailyTask1.Button"] = "TaskButton1", ["dailyTask2.Button"] = "TaskButton2",
		["dailyTask1.Fill"] = "Fill1", ["dailyTask2.Fill"] = "Fill2",
		["TaskButton1.ID"] = 1, ["TaskButton2.ID"] = 2,
		// gallery, profile, options
		["GallerySwipe.Texture"] = 8,
		["AchievementsTab.profilEnum"] = ProfilEnum.ACHIEVEMENTS,
		["MenuMusic.Music"] = true, ["SensitivityButton.bar"] = "SensitivityBar",
		// free weapon
		["QuestOnMap.control"] = "FreeWeaponPopupController", ["QuestOnMap.methodToCall"] = "ShowPopup",
		["ClaimWeaponButton.control"] = "FreeWeaponPopupController", ["ClaimWeaponButton.methodToCall"] = "ClaimWeapon",
		["CloseProgressPopup.control"] = "FreeWeaponPopupController", ["CloseProgressPopup.methodToCall"] = "ClosePopup",
		["CloseCompletePopup.control"] = "FreeWeaponPopupController", ["CloseCompletePopup.methodToCall"] = "ClosePopup",
	};

	static readonly HashSet<string> MenuPaneInactive = new HashSet<string>
	{
	};
}
