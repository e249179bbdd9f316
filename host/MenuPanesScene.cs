using System.Collections.Generic;

/// <summary>The menu scene's mercenaries, weapons, profile and options panes (see MenuScene.cs).</summary>
public static partial class Scenes
{
	static readonly string[] MenuPaneObjects = {
		// mercenaries
		"MercenaryController:MercenaryController", "MercenaryController/MercenaryPhoto:MercenaryPhoto", "MercenaryController/MecenaryDesc:MecenaryDesc",
		"MercenaryController/MercenaryHireButton:MercenaryHireButton", "MercenaryController/MercenaryUnlockButton:MercenaryUnlockButton",
		"MercenaryController/MercenaryUpgradeButton:MercenaryUpgradeButton", "MercenaryController/MercenaryFreeButton:MercenaryFreeButton",
		"MercenaryController/MercenaryGoldUnlock:MercenaryGoldUnlock",
		// weapons
		"WeaponController:WeaponController", "WeaponController/GunSwipe:GunSwipe", "WeaponController/GunDesc:GunDesc",
		"WeaponController/WeaponStatisticsController:WeaponStatisticsController", "WeaponController/EquipGunController:EquipGunController",
		"WeaponController/WeaponUnlockButton:WeaponUnlockButton", "WeaponController/WeaponGoldUnlockButton:WeaponGoldUnlockButton",
		"WeaponController/WeaponUpgradeButton:WeaponUpgradeButton", "WeaponController/WeaponEquipButton:WeaponEquipButton",
		"WeaponController/WeaponUnequipButton:WeaponUnequipButton", "WeaponController/WeaponAmmoButton:WeaponAmmoButton",
		"WeaponController/CoolDownWeaponButton:CoolDownWeaponButton", "WeaponController/WeaponsScrollBar:WeaponsScrollBar",
		// profile, options
		"ProfilController:ProfilController", "ProfilButton:ProfilButton", "ProfilController/ProfilEnumButton:ProfilEnumButton",
		"OptionsController:OptionsController", "OptionsButton:OptionsButton", "OptionsController/MusicButton:MusicButton",
		"OptionsController/SoundButton:SoundButton", "OptionsController/SensitivityButton:SensitivityButton",
		"OptionsController/NotificationButton:NotificationButton", "OptionsController/PrivacyPolicyButton:PrivacyPolicyButton",
	};

	static readonly Dictionary<string, object> MenuPaneValues = new Dictionary<string, object>
	{
	};

	static readonly HashSet<string> MenuPaneInactive = new HashSet<string>
	{
	};
}
