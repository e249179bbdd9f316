using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Achievement progress as the menu, the armory and the guns write it, and the profile's "new"
/// icon that AnyAchievementToTake drives.
/// </summary>
public class AchievementDataTests
{
	public AchievementDataTests() { TestWorld.Fresh(); }

	static void InitAchiv()
	{
		MenuController menu = new GameObject("Menu").AddComponent<MenuController>();
		typeof(MenuController).GetMethod("InitAchiv", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, null);
	}

	static GameObject ProfilButtonIcon()
	{
		ProfilButton button = new GameObject("ProfilButton").AddComponent<ProfilButton>();
		button.NewIco = new GameObject("NewIco");
		Engine.Frame(0.02f);
		return button.NewIco;
	}

	[Fact]
	public void TheMenusLevelOneAchievementIsToTakeUntilTakenThenTheFirstKillIs()
	{
		// Level 1 completes achievement 30 (Lvl * 100 / 1); the others stand below 100 %.
		InitAchiv();
		Assert.Equal(100, PlayerPrefs.GetInt("Achievement30Progress", 0));
		Assert.True(AchievementData.AnyAchievementToTake());

		PlayerPrefs.SetInt("Achievement30Taken", 1);
		InitAchiv();
		Assert.False(AchievementData.AnyAchievementToTake());

		// Three kills are 300 % of the one-kill goal (id 16), kept as 100.
		Global.ZombieKilledTotal = 3;
		InitAchiv();
		Assert.Equal(100, PlayerPrefs.GetInt("Achievement16Progress", 0));
		Assert.True(AchievementData.AnyAchievementToTake());
	}

	[Fact]
	public void AGunCountsOnlyOnceFullyUpgraded()
	{
		GunData.SetGunUpgradeLv(5, 2);
		Assert.False(AchievementData.AnyAchievementToTake());

		GunData.SetGunUpgradeLv(5, GunData.GetGunUpgradeCount(5));
		Assert.True(AchievementData.AnyAchievementToTake());
	}

	[Fact]
	public void AnEquippedBoostLightsTheProfilIcon()
	{
		Assert.False(ProfilButtonIcon().activeSelf);

		GunData.SetPrimaryWeapon(1);
		MissionArmory armory = new GameObject("MissionArmory").AddComponent<MissionArmory>();
		armory.BoostSlots = new BoostSlot[] { new BoostSlot { BoostEnum = BoostEnum.INFINITE_BULLETS } };
		armory.PlayMission();
		// PlayMission loads the next scene; let that happen before the profile button is made.
		Engine.Frame(0.02f);

		Assert.True(ProfilButtonIcon().activeSelf);
		Assert.True(ProfilButton.ShowNewIco);
	}
}
