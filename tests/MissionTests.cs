/*
 * Drives whole missions of the game through its Level scenes and checks what each mission leaves
 * in the game state, the saved prefs and the currency balances. xUnit builds a new instance for
 * each test, so the constructor first resets the world and seeds a returning player with gun 1 as
 * primary. Play or Load then brings a mission up to GameController.inGame, and Fight and Hurt
 * stand in for a finger on the fire button. The static accessors read GameController.instance on
 * every call, so they only hold once a mission is running, and after a restart or a second mission
 * they follow the new instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The mission jobs through the host's Level scene: a returning player goes from the menu into a
/// mission the way the armory's Play loads it, taps the loading card away, and then fires and taps
/// the HUD as a finger does. Zombies walk straight at the sights, so the fire button alone hits them.
/// </summary>
public class MissionTests
{
	/// <summary>
	/// Runs before every test, so each test starts from the same seeded returning-player state;
	/// tests that need other flags, guns or boosts set them after this and before Play.
	/// </summary>
	public MissionTests()
	{
		TestWorld.Fresh();
		Environment.SetEnvironmentVariable("UNITY_WWW_ROOT", null);
		// Seeding Unity's generator with 1 gives every run the same sequence of random draws.
		UnityEngine.Random.InitState(1);
		// These flags are all set to 1 here. The tutorial test deletes every pref to get a first
		// run, and the overheat test sets OverheatShowed back to 0 so the hint can appear.
		PlayerPrefs.SetInt("TutorialDone", 1);
		PlayerPrefs.SetInt("GameSession", 1);
		PlayerPrefs.SetInt("smigielko", 1);
		PlayerPrefs.SetInt("OverheatShowed", 1);
		GunData.GunBuy(1);
		GunData.SetPrimaryWeapon(1);
	}

	/// <summary>
	/// Polled inside RunUntil predicates, for example for "Menu3.0" or for a name starting with
	/// "Level_".
	/// </summary>
	static string Scene { get { return SceneManager.GetActiveScene().name; } }

	/// <summary>
	/// Read fresh on each access, so a test takes a snapshot before an action and compares the
	/// balance afterwards.
	/// </summary>
	static int Silver { get { return VirtualCurrencyManager.GetCurrencyBalance("NormalCoins"); } }

	static int Gold { get { return VirtualCurrencyManager.GetCurrencyBalance("GoldCoins"); } }

	static GameController Game { get { return GameController.instance; } }

	static PlayerController Player { get { return GameController.instance.playercontroller; } }

	/// <summary>
	/// Follows Player.weaponenum, so after a ChangeGun tap it returns the secondary gun.
	/// </summary>
	static GunController Gun { get { return Player.weaponenum == WeaponEnum.Primary ? Player.PrimaryGun : Player.SecondaryGun; } }

	/// <summary>
	/// GameObject.Find only returns active objects, so this also tells whether a panel is shown;
	/// names such as "LoadingGame/CloseButton" are matched as a hierarchy path.
	/// </summary>
	static bool Active(string name) { return GameObject.Find(name) != null; }

	/// <summary>
	/// Destroyed zombies compare equal to null under Unity's overloaded equality, so they drop out
	/// of the count.
	/// </summary>
	static int OnMap { get { return Game.wavemanager.EnemysOnMap.Count(e => e != null); } }

	/// <summary>From the menu into mission n of the mode (Easy), the way the armory's Play loads it; the loading card is tapped away.</summary>
	static void Play(GameModeEnum mode, int mission = 1)
	{
		// Starts the program, then waits a second on the menu before loading.
		Program.Start();
		Assert.True(TestWorld.RunUntil(() => Scene == "Menu3.0"));
		Program.Wait(1);
		Load(mode, mission);
	}

	/// <summary>Loads mission n of the mode (Easy) as the armory's Play does, and taps the loading card away.</summary>
	static void Load(GameModeEnum mode, int mission)
	{
		// Easy difficulty is always used. The LoadGame scene then hands over to a Level_ scene,
		// and the wait ends only once the loading card's close button is active there.
		MissionData.StartMission(mission, mission, GameDifficultyEnum.Easy, mode);
		SceneManager.LoadScene("LoadGame");
		Assert.True(TestWorld.RunUntil(() => Scene.StartsWith("Level_") && Active("LoadingGame/CloseButton")));
		Program.Tap("CloseButton");
		// Tapping the card away is what leads to GameController.inGame; every helper accessor
		// depends on reaching this point.
		Assert.True(TestWorld.RunUntil(() => GameController.inGame));
	}

	/// <summary>Taps the fire button (and buys a magazine when the gun is empty) until done.</summary>
	static void Fight(Func<bool> done)
	{
		// The done check comes before each tap, so an already-true condition fires nothing. After
		// 1000 taps the loop gives up, and the assert below fails the test.
		for (int i = 0; i < 1000 && !done(); i++)
		{
			// Magazine and reserve are both empty, so one magazine is bought before the next shot.
			if (Gun.Ammo + Gun.AmmoTotal == 0)
				Program.Tap("BuyAmmo");
			Program.Tap("ShootSpritePosition");
		}
		Assert.True(done());
	}

	/// <summary>Fires until a shot hurts an unhurt zombie: that zombie, the gun's damage before the shot, the health it lost.</summary>
	static EnemyController Hurt(out float damage, out float lost, Func<EnemyController, bool> which)
	{
		// Each round records the HP of the zombies chosen by which, reads the gun's damage before
		// firing, fires once, then compares. A zombie hit from 100 down to 85 returns with lost
		// 15.
		for (int i = 0; i < 1000; i++)
		{
			Dictionary<EnemyController, float> before = Object.FindObjectsOfType<EnemyController>().Where(which).ToDictionary(e => e, e => e.HP);
			damage = Gun.DMG;
			Program.Tap("ShootSpritePosition");
			foreach (KeyValuePair<EnemyController, float> e in before)
				if (e.Key != null && e.Key.HP < e.Value && e.Value == e.Key.MAXHP)
				{
					lost = e.Value - e.Key.HP;
					return e.Key;
				}
		}
		throw new Exception("no zombie was hurt");
	}

	[Fact]
	public void AKillMissionIsWonByShootingAndPaysAndSavesTheResults()
	{
		Play(GameModeEnum.KillMode);
		// The kill target comes from mission 1's Easy entry.
		Assert.Equal(MissionData.GetConditionToPassKillMode(GameDifficultyEnum.Easy, 1), Game.EnemyToKill);
		// The mission's time of day (stage 0, the scene's one LUT) grades the picture.
		WeatherController weather = Object.FindObjectOfType<WeatherController>();
		Assert.Same(weather.TimeOfDayLutTextures[0], weather.GetComponent<AmplifyColorEffect>().LutTexture);
		// The win pauses the game. The silver snapshot is taken after the fighting, so only the
		// mission reward is measured.
		Fight(() => GameController.isPause);
		int silver = Silver;
		Assert.True(TestWorld.RunUntil(() => PostGameController.gameWon == 1 && Active("Window")));

		Assert.True(Game.EnemyKilled >= Game.EnemyToKill && Game.Headshots > 0);
		// Five experience per kill: 12 kills give 60.
		Assert.Equal(Game.EnemyKilled * 5, Global.Exp);
		Assert.Equal(silver + FacebookUnity.RewardNormal, Silver);
		// The paid reward is at least the table reward for Easy mission 1.
		Assert.True(FacebookUnity.RewardNormal >= MissionData.GetNormalCoinsReward(GameDifficultyEnum.Easy, 1));
		Assert.Equal(Game.EnemyKilled, Global.ZombieKilledTotal);
		Assert.Equal(Game.Headshots, Global.Headshots);
		Assert.Equal(Game.Shots, Global.Shots);
		// The ammo left and the heat are written back to gun 1's saved data when the mission ends.
		Assert.Equal(Gun.Ammo + Gun.AmmoTotal, GunData.GetGunAmmo(1));
		Assert.Equal(Gun.OVERHEATED, PlayerPrefs.GetInt("GunOVERHEATED1"));
		Assert.Equal(1, PlayerPrefs.GetInt("Mission1Done"));
		Assert.Equal(1, Global.MissionDone);
		Assert.Equal("关卡完成", Game.gameplayMissionStatus.TextCompleted.text);
		Assert.Equal(FacebookUnity.RewardNormal.ToString(), Game.gameplayMissionStatus.RewardSilverCoins.text);

		// The results count the win once, there and when the menu shows them again: the health
		// bar counts the health left, and the missions to the boss go down by one.
		Assert.True(TestWorld.RunUntil(() => FacebookUnity.HpSaved > 0 && GameplayMissionStatus.CanExitToMenu));
		Program.Wait(1);
		// The saved health is rounded up, so 87.2 HP is stored as 88.
		Assert.Equal((int)Math.Ceiling(Player.HP), FacebookUnity.HpSaved);
		Assert.Equal(4, Global.MissionToBoss);
		Program.Tap("NavToMenu");
		Assert.True(TestWorld.RunUntil(() => Scene == "Menu3.0" && Active("CloseMissionStatus")));
		// Checked again after the menu shows the results, so that showing them a second time does
		// not take off another mission.
		Assert.Equal(4, Global.MissionToBoss);
	}

	[Fact]
	public void ASecondMissionInOneSessionRunsUntilWonByKills()
	{
		Play(GameModeEnum.KillMode);
		Fight(() => GameController.isPause);
		Assert.True(TestWorld.RunUntil(() => PostGameController.gameWon == 1));

		// Load is called right after the first win, with no menu in between, so the second mission
		// runs in the same session. Its target comes from mission 2's entry.
		Load(GameModeEnum.KillMode, 2);
		Assert.Equal(MissionData.GetConditionToPassKillMode(GameDifficultyEnum.Easy, 2), Game.EnemyToKill);
		Fight(() => GameController.isPause);
		Assert.True(TestWorld.RunUntil(() => PostGameController.gameWon == 1));
		// EnemyKilled must be above zero, so a target of zero cannot pass on its own.
		Assert.True(Game.EnemyKilled >= Game.EnemyToKill && Game.EnemyKilled > 0);
	}

	[Fact]
	public void ASurviveMissionIsWonWhenItsTimeRunsOutAgainstTheZombieKindsOfTheSheet()
	{
		// Armour is set before Play, ahead of the mission's 80 seconds of waves.
		Global.Armor = 60;
		Play(GameModeEnum.SurviveMode, 21);
		var kinds = new HashSet<EnemysNormalType>();
		var colours = new HashSet<EnemyColorEnum>();
		Fight(() =>
		{
			foreach (EnemyController e in Object.FindObjectsOfType<EnemyController>())
			{
				kinds.Add(e.enemysNormalType);
				colours.Add(e.EnemyColor);
			}
			return GameController.isPause;
		});
		// The mission ends when its clock reaches 80, within a frame's slack.
		Assert.InRange(GameController.TimeInMission, 80, 80.2f);
		Assert.True(TestWorld.RunUntil(() => PostGameController.gameWon == 1));
		// Mission 21 sends kinds 1 to 3, normal or green.
		Assert.Subset(new HashSet<EnemysNormalType> { EnemysNormalType.EnemyT1, EnemysNormalType.EnemyT2, EnemysNormalType.EnemyT3 }, kinds);
		Assert.Subset(new HashSet<EnemyColorEnum> { EnemyColorEnum.Normal, EnemyColorEnum.Green }, colours);
		// More than one kind and more than one colour appeared, so the mix is actually drawn from
		// the sheet.
		Assert.True(kinds.Count > 1 && colours.Count > 1);
	}

	[Fact]
	public void ABossMissionIsWonByKillingTheBossWhoseHitsCountOnlyOutOfItsImmunePhase()
	{
		// The gun upgraded in the menu fights at its upgraded level.
		GunData.GunBuy(18);
		GunData.SetPrimaryWeapon(18);
		// Upgrade level 3, which the gun's original damage must match from the table.
		GunData.SetGunUpgradeLv(18, 3);
		// Levels 1 to 10 used: a boss, which never draws Level_11, starts the rotation again.
		for (int s = 0; s < 10; s++)
			PlayerPrefs.SetInt("Scene" + s, 1);
		Play(GameModeEnum.KillBoss);
		// Summed over Scene0 to Scene10, the flags total exactly 1: the ten set flags were cleared
		// and only the drawn level was marked.
		Assert.Equal(1, Enumerable.Range(0, 11).Sum(s => PlayerPrefs.GetInt("Scene" + s)));
		Assert.Equal(GunData.GetGunDMG(18, 3), Gun.DMGoriginal);
		BossController boss = Game.BossToKill;
		Assert.Equal(BossData.GetBossHP(1), boss.MAXHP);

		// While the boss is immune, hits are counted but its HP stays at MAXHP; after the immune
		// phase ends, a shot takes health.
		Assert.True(boss.Immune);
		Fight(() => Game.Hits > 0);
		Assert.True(boss.Immune);
		Assert.Equal(boss.MAXHP, boss.HP);
		Assert.True(TestWorld.RunUntil(() => !boss.Immune));
		Fight(() => boss.HP < boss.MAXHP);

		// Snapshots are taken before the killing fight so the boss rewards can be compared.
		int silver = Silver, gold = Gold;
		Fight(() => GameController.isPause);
		Assert.True(TestWorld.RunUntil(() => PostGameController.gameWon == 1));
		Assert.True(FacebookUnity.RewardNormal >= BossMissionsData.GetNormalCoinsReward(GameDifficultyEnum.Easy, 1));
		Assert.Equal(gold + BossMissionsData.GetGoldCoinsReward(GameDifficultyEnum.Easy, 1), Gold);
		// Silver is checked with at least, since kills along the way can add more silver than the
		// reward alone.
		Assert.True(Silver >= silver + FacebookUnity.RewardNormal);
		// The saved boss-mission counter reads 2 after this first boss win.
		Assert.Equal(2, PlayerPrefs.GetInt("GetBossMission"));
		Assert.True(Global.BossKilled >= 1);
	}

	[Fact]
	public void TheBossJumpsAndAThrownObjectFliesOnTheLineToTheirTargetWhateverTheirTurn()
	{
		Play(GameModeEnum.KillBoss);
		BossController boss = Game.BossToKill;
		// The boss stands off the player's line and faces the player before its first jump, to 4
		// short of the player; an object thrown from there takes its thrower's turn (ThrowPrototype).
		Vector3 side = new Vector3(10, 0, -25);
		// The boss looks along minus side, back toward the origin where the player stands.
		Quaternion turn = Quaternion.LookRotation(-side);
		boss.transform.position = side;
		boss.transform.rotation = turn;
		GameObject thrown = Object.Instantiate(boss.ThrowObject, side + Vector3.up, turn);
		float start = Time.time;
		// Frames run until 2.4 seconds of game time have passed.
		Assert.True(TestWorld.RunUntil(() => Time.time > start + 2.4f));
		// The line from (10, -25) to the origin satisfies x + 0.4z = 0 (for example, 10 + 0.4 ×
		// -25 = 0), so the thrown object must be within 0.3 of it.
		Assert.InRange(thrown.transform.position.x + thrown.transform.position.z * 0.4f, -0.3f, 0.3f);
		// By now it is between 3 units short of the player and the player.
		Assert.InRange(thrown.transform.position.z, -3, 0);
		Assert.Equal(new Vector3(0, 0, -4), boss.TargetToJump);
		Assert.InRange(Vector3.Distance(boss.transform.position, boss.TargetToJump), 0, 0.5f);
	}

	[Fact]
	public void ACrateShotPaysItsSupplyAndABarrelShotKillsTheZombiesInItsRange()
	{
		Play(GameModeEnum.KillMode);
		// The mission start has counted one crate.
		Assert.Equal(1, PlayerPrefs.GetInt("CratesCounter"));
		int silver = Silver;
		// The crate floats just above the sights, the barrel stands just below them; looking
		// around starts a second into the mission.
		Program.Wait(1);
		// Dragging up brings the crate into the sights; shooting it pays exactly 100 silver.
		Program.Drag("PlayerCamera", 0, 1500);
		Fight(() => Object.FindObjectOfType<Crate>() == null);
		Assert.Equal(silver + 100, Silver);
		// The blast reaches the zombies within the barrel's range (10) and no farther.
		Vector3 at = Object.FindObjectOfType<Barrel>().transform.position;
		// Keeps the zombies strictly between from and to units of the barrel. The 9 to 11 band
		// around the range of 10 is left out, so zombies near the edge decide nothing.
		Func<float, float, EnemyController[]> within = (from, to) => Object.FindObjectsOfType<EnemyController>()
			.Where(e => Vector3.Distance(e.transform.position, at) > from && Vector3.Distance(e.transform.position, at) < to).ToArray();
		// Waits until one zombie is inside the range on the barrel's smaller-z side and another is
		// well outside it.
		Assert.True(TestWorld.RunUntil(() => within(0, 9).Any(e => e.transform.position.z < at.z) && within(11, 99).Any()));
		EnemyController[] near = null, far = null;
		// Dragging down brings the barrel into the sights. The predicate stops updating near and
		// far once the barrel is gone, so they hold the zombies as they were before the blast.
		Program.Drag("PlayerCamera", 0, -3000);
		Fight(() =>
		{
			if (Object.FindObjectOfType<Barrel>() == null)
				return true;
			near = within(0, 9);
			far = within(11, 99);
			return false;
		});
		Assert.True(near.Length > 0 && far.Length > 0);
		// Half a second lets the blast put the near zombies into Dying.
		Program.Wait(0.5f);
		Assert.All(near, e => Assert.Equal(EnemyAI.Dying, e.AI));
		Assert.DoesNotContain(far, e => e.AI == EnemyAI.Dying);
	}

	[Fact]
	public void TheHudReloadsSwitchesGunBuysAmmoAndSkipsOverheatOnce()
	{
		GunData.GunBuy(2);
		GunData.SecondaryGunUnlock();
		GunData.SetSecondaryWeapon(2);
		// Gun 1 starts at heat 20, so a single shot takes it to 21.
		GunData.SetGunOVERHEATED(1, 20);
		PlayerPrefs.SetInt("OverheatShowed", 0);
		Play(GameModeEnum.KillMode);

		// A shot past half heat shows the skip button and, once, the hint that stops time.
		Fight(() => Game.Shots > 0);
		Assert.Equal(21, Gun.OVERHEATED);
		Assert.True(Active("SkipOverheat") && Game.OverheatHint.activeSelf);
		// Time stands still while the hint is up.
		Assert.Equal(0, Time.timeScale);
		int silver = Silver;
		// Skipping costs 70 silver, clears the heat both in the save and on the gun, and restores
		// time.
		Program.Find("SkipOverheat").GetComponent<SkipOverheat>().Clicked();
		Assert.Equal(silver - 70, Silver);
		Assert.Equal("-70", GameObject.Find("OverHeatParticle(Clone)").GetComponent<TextMesh>().text);
		Assert.Equal(0, PlayerPrefs.GetInt("GunOVERHEATED1"));
		Assert.Equal(0, Gun.OVERHEATED);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Active("SkipOverheat") || Game.OverheatHint.activeSelf);

		Program.Tap("Reload");
		// One shot left 4 rounds in the magazine and 5 in reserve. The reload gives a full
		// magazine of 5 and leaves 4.
		Assert.True(TestWorld.RunUntil(() => Gun.Ammo == 5));
		Assert.Equal(4, Gun.AmmoTotal);

		Program.Tap("ChangeGun");
		Assert.Equal(WeaponEnum.Secondary, Player.weaponenum);
		Assert.True(Player.SecondaryGun.gameObject.activeSelf && !Player.PrimaryGun.gameObject.activeSelf);
		// The HUD shows magazine over reserve for the secondary gun, 5 and 5.
		Assert.Equal("5/5", Game.guicontroller.Ammo.text);

		silver = Silver;
		Program.Tap("BuyAmmo");
		// A magazine costs gun 2's ammo price and raises the reserve from 5 to 10.
		Assert.Equal(silver - GunData.GetGunAmmmoCost(2), Silver);
		Assert.Equal("5/10", Game.guicontroller.Ammo.text);

		// Without the silver for a magazine, the silver shop opens and stops time until closed.
		VirtualCurrencyManager.DebitCurrencyBalance("NormalCoins", Silver);
		Program.Tap("BuyAmmo");
		Assert.True(Active("BuySilverHUD"));
		Assert.Equal("I magazine cost : 20", Game.buySilverHUDController.SliverCSCost.text);
		Assert.Equal(0, Time.timeScale);
		Program.Tap("CloseSilverShop");
		Assert.False(Active("BuySilverHUD"));
		Assert.Equal(1, Time.timeScale);
		// Closing the shop leaves the reserve as it was.
		Assert.Equal(10, Gun.AmmoTotal);
	}

	[Fact]
	public void AGrenadeKillsEveryZombieOnTheMap()
	{
		PlayerPrefs.SetInt("GrenadeHint", 1);
		Play(GameModeEnum.KillMode);
		// At least two zombies must be on the map; the count is taken just before the grenade, and
		// every one of those must die.
		Assert.True(TestWorld.RunUntil(() => OnMap >= 2));
		int onMap = OnMap;
		Program.Tap("Grenade");
		Assert.True(TestWorld.RunUntil(() => Game.EnemyKilled == onMap, 20));
		// One grenade is used, leaving 2.
		Assert.Equal(2, Global.Grenade);
		Assert.Equal(1, GameController.GrenadeUsed);
		Assert.Equal("x2", Game.playercontroller.GrenadeGO.Amount.text);
	}

	[Fact]
	public void AZombieDyingInItsRetreatIsKilledOnceAndStaysDown()
	{
		PlayerPrefs.SetInt("GrenadeHint", 1);
		Play(GameModeEnum.KillMode);
		Assert.True(TestWorld.RunUntil(() => OnMap >= 2));
		// Zombies without a dissolve shader, sent back for five seconds (GranadeController's retreat).
		EnemyController[] zombies = Object.FindObjectsOfType<EnemyController>();
		foreach (EnemyController e in zombies)
		{
			e.dissolveShader = null;
			e.Retreat();
		}
		float retreat = Time.time;
		Assert.True(TestWorld.RunUntil(() => Time.time > retreat + 2.5f));
		// One is shot dead and a grenade lands while it dies; then a second retreat and more shots reach the bodies.
		Fight(() => Game.EnemyKilled == 1);
		int onMap = OnMap;
		Program.Tap("Grenade");
		Assert.True(TestWorld.RunUntil(() => Game.EnemyKilled >= onMap, 20));
		foreach (EnemyController e in zombies)
			e.Retreat();
		Program.Tap("ShootSpritePosition");
		Program.Tap("ShootSpritePosition");
		// The second retreat and the two shots come inside the first retreat's five seconds; after
		// it ends, the kill count still equals the zombies that were on the map.
		Assert.True(Time.time < retreat + 5);
		Assert.True(TestWorld.RunUntil(() => Time.time > retreat + 5.5f));
		Assert.Equal(onMap, Game.EnemyKilled);
		Assert.All(zombies, e => Assert.Equal(EnemyAI.Dying, e.AI));
	}

	[Fact]
	public void TheSlowDownBuffGivesBackOnlyTheSpeedItTook()
	{
		Play(GameModeEnum.KillMode);
		// The buff component is added during the mission and given the wave manager by hand.
		BuffsController buffs = Game.gameObject.AddComponent<BuffsController>();
		buffs.wavemanager = Game.wavemanager;
		Assert.True(TestWorld.RunUntil(() => OnMap >= 1));
		EnemyController[] slowed = Object.FindObjectsOfType<EnemyController>();
		buffs.EnemySlowDown();
		// Slowing sets the animation speed to 0.75. A zombie that spawns afterwards was never
		// slowed, and after five seconds both run at 1, so nothing is given back twice.
		Assert.Equal(0.75f, slowed[0].anim.speed);
		Assert.True(TestWorld.RunUntil(() => Object.FindObjectsOfType<EnemyController>().Except(slowed).Any()));
		EnemyController later = Object.FindObjectsOfType<EnemyController>().Except(slowed).First();
		Program.Wait(5);
		Assert.Equal(1, slowed[0].anim.speed);
		Assert.Equal(1, later.anim.speed);
	}

	[Fact]
	public void TheOldGrenadeAndItsRetreatGrenadeFireAgainOnceTheirThirtySecondsHavePassed()
	{
		Play(GameModeEnum.KillMode);
		// The grenade component is built by hand and wired to the wave manager.
		GranadeController granade = new GameObject("Granade").AddComponent<GranadeController>();
		granade.wavemanager = Game.wavemanager;
		// Only zombies that are neither dying nor retreating count, so each round aims at fresh
		// ones.
		Func<EnemyController[]> walking = () => Game.wavemanager.EnemysOnMap.Where(e => e != null)
			.Select(e => e.GetComponent<EnemyController>()).Where(e => e.AI != EnemyAI.Dying && e.AI != EnemyAI.Retreat).ToArray();
		for (int i = 0; i < 4; i++)
		{
			if (i == 2)
				Program.Wait(30);
			// Rounds alternate: 0 plain, 1 retreat, then after the 30-second wait, 2 plain and 3
			// retreat. This shows both kinds fire again.
			granade.Retreat = i % 2 == 1;
			Assert.True(TestWorld.RunUntil(() => walking().Length > 0));
			EnemyController[] hit = walking();
			granade.Clicked();
			Assert.All(hit, e => Assert.Equal(granade.Retreat ? EnemyAI.Retreat : EnemyAI.Dying, e.AI));
		}
	}

	[Fact]
	public void AMedkitHealsAndWithoutOneTheItemShopSellsThemForGold()
	{
		Play(GameModeEnum.KillMode);
		// The player is left unprotected, with up to 2000 for the wait, until health drops below
		// 80.
		Assert.True(TestWorld.RunUntil(() => Player.HP < 80, 2000));
		Program.Tap("Medkit");
		Assert.True(Player.HP >= 95);
		Assert.Equal(1, GameController.MedkitUsed);
		// One medkit is used, leaving 2, and the HUD shows "x2".
		Assert.Equal(2, Global.Medkit);
		Assert.Equal("x2", Player.MedkitGO.Amount.text);

		// With no medkits, the button opens the item shop and stops time.
		Global.Medkit = 0;
		Program.Tap("Medkit");
		Assert.True(Active("InGameShop"));
		Assert.Equal(0, Time.timeScale);
		int gold = Gold;
		Program.Tap("Buy3Medkit");
		Program.Tap("BuyItemGoldPopup/Button1");
		// Three medkits cost 8 gold after the popup's confirm; the shop label shows "x 3", with a
		// space.
		Assert.Equal(gold - 8, Gold);
		Assert.Equal(3, Global.Medkit);
		Assert.Equal("x 3", Game.buyItemHUDController.MedkitAmount.text);
		Program.Tap("CloseItemShop");
		Assert.False(Active("InGameShop"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void EquippedBoostsWorkInTheMissionAndTheConsumableOnesAreUsedUp()
	{
		// Boosts go into slots 0 to 2. The consumable ones drop from 2 to 1 at the mission start.
		BoostData.SetBoostEquiped(BoostEnum.INFINITE_BULLETS, 0);
		BoostData.SetBoostEquiped(BoostEnum.DOUBLE_CASH, 1);
		BoostData.SetBoostEquiped(BoostEnum.DOUBLE_EXPERIENCE, 2);
		Global.SetBoostAmount(BoostEnum.DOUBLE_CASH, 2);
		Global.SetBoostAmount(BoostEnum.DOUBLE_EXPERIENCE, 2);
		Play(GameModeEnum.KillMode);
		Assert.True(Player.INFINITE_BULLETS && Player.DOUBLE_CASH && Player.DOUBLE_EXPERIENCE && !Player.NO_RELOAD);
		Assert.Equal(1, Global.GetBoostAmount(BoostEnum.DOUBLE_CASH));
		Assert.Equal(1, Global.GetBoostAmount(BoostEnum.DOUBLE_EXPERIENCE));
		// Infinite bullets swap the normal ammo label for the InfiniAmmo one.
		Assert.True(Active("InfiniAmmo") && !Active("GUI/Ammo"));
		Assert.Equal("5/", Game.guicontroller.AmmoInfi.text);

		// Kills pay double silver and experience; the magazine refills without touching the reserve.
		int silver = Silver;
		// More than 6 shots is more than one 5-round magazine, so a refill must have happened.
		Fight(() => Game.EnemyKilled == 1 && Game.Shots > 6);
		// Headshots pay 5 silver each, so they are taken off before the kill pay is compared with
		// twice the table value.
		Assert.Equal(2 * EnemysData.GetEnemySilverForKill(EnemysNormalType.EnemyT1, EnemyColorEnum.Normal), Silver - silver - 5 * Game.Headshots);
		Assert.Equal(2 * EnemysData.GetEnemyEXP(EnemysNormalType.EnemyT1, EnemyColorEnum.Normal), Global.Exp);
		// The reserve stays at 5 through the refill.
		Assert.Equal(5, Gun.AmmoTotal);
	}

	[Fact]
	public void TheHiredMercenaryShootsZombiesAndTheHealButtonHealsItWithAMedkit()
	{
		MercenaryData.MercenaryHire(2);
		Play(GameModeEnum.KillMode);
		MercenaryAIController mercenary = Game.MercenaryHired;
		Assert.Equal(2, mercenary.ID);
		// The mercenary's maximum health is ten times its survive value at level 0.
		Assert.Equal(MercenaryData.GetSurvive(2, 0) * 10, mercenary.MAXHP);
		Assert.True(TestWorld.RunUntil(() => Game.EnemyKilled > 0, 2000));
		// Kills happen while the player has fired no shot, so the mercenary made them.
		Assert.Equal(0, Game.Shots);

		// A zombie's blow (EnemyController.AttackDmg) brings up the heal button.
		mercenary.Hit(EnemysData.GetEnemyDMG(EnemysNormalType.EnemyT1, EnemyColorEnum.Normal));
		Assert.True(Active("HealMercenaryButton"));
		Program.Tap("HealMercenaryButton");
		Assert.Equal(mercenary.MAXHP, mercenary.HP);
		// Healing uses one medkit, leaving 2, and the button goes away.
		Assert.Equal(2, Global.Medkit);
		Assert.False(Active("HealMercenaryButton"));
	}

	[Fact]
	public void PauseResumesShowsTheSettingsRestartsAndExitsAsALoss()
	{
		Play(GameModeEnum.KillMode);
		Program.Tap("Pause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Active("PauseButton"));
		Program.Tap("PauseSettings");
		// The settings panel swaps pauseSettingsOff for pauseSettingsOn; the sound button flips
		// Global.SoundVolume.
		Assert.True(Active("pauseSettingsOn") && !Active("pauseSettingsOff"));
		bool sound = Global.SoundVolume;
		Program.Tap("SoundButton");
		Assert.Equal(!sound, Global.SoundVolume);
		Program.Tap("PauseSettingsBack");
		Assert.True(Active("pauseSettingsOff") && !Active("pauseSettingsOn"));
		Program.Tap("PauseResume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Active("PauseButton"));

		// Back pauses and resumes too; coming back to the app pauses.
		Program.Back();
		Assert.True(Active("PauseButton"));
		Program.Back();
		Assert.False(Active("PauseButton"));
		Engine.Pause(false);
		Assert.True(Active("PauseButton"));

		// Restarting reloads the level through its loading card.
		Program.Tap("PauseRestart");
		Assert.True(TestWorld.RunUntil(() => Scene.StartsWith("Level_") && Active("LoadingGame/CloseButton")));
		Program.Tap("CloseButton");
		Assert.True(TestWorld.RunUntil(() => GameController.inGame && Active("Pause")));
		Program.Tap("Pause");
		// Exiting from pause counts as a loss: health is set to 0 and the results say the mission
		// failed.
		Program.Tap("PauseExit");
		Assert.True(TestWorld.RunUntil(() => PostGameController.gameWon == 0 && Active("Window")));
		Assert.Equal(0, Player.HP);
		Assert.Equal("关卡失败", Game.gameplayMissionStatus.TextCompleted.text);
	}

	[Fact]
	public void AtZeroHealthGoldBuysARevive()
	{
		Play(GameModeEnum.KillMode);
		// The player never fires, so zombies bring health to 0 within the 4000 wait; the revive
		// prompt stops time.
		Assert.True(TestWorld.RunUntil(() => Active("Revive"), 4000));
		Assert.Equal(0, Player.HP);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, GameController.PopUpRevive);
		int onMap = OnMap, killed = Game.EnemyKilled;
		Program.Tap("ReviveOk");
		Assert.Equal(5, Gold);
		Assert.Equal(100, Player.HP);
		Assert.Equal(1, Time.timeScale);
		// A revive leaves 5 gold, restores 100 health and kills every zombie on the map at that
		// moment, within 20.
		Assert.True(TestWorld.RunUntil(() => Game.EnemyKilled == killed + onMap, 20));
		Assert.True(GameController.inGame && !GameController.isPause);
	}

	[Fact]
	public void AtZeroHealthWithoutGoldTheMissionIsLostAndPaysNothing()
	{
		Play(GameModeEnum.KillMode);
		// The whole gold balance is debited, so no revive can be offered.
		VirtualCurrencyManager.DebitCurrencyBalance("GoldCoins", Gold);
		int silver = Silver;
		Assert.True(TestWorld.RunUntil(() => PostGameController.gameWon == 0, 4000));
		Assert.Equal(0, GameController.PopUpRevive);
		Assert.False(Active("Revive"));
		Assert.Equal(0, FacebookUnity.RewardNormal);
		Assert.Equal(silver, Silver);
		// Without a revive the mission ends as lost: no silver is paid, MissionDDone reads 1, and
		// Mission1Done stays 0.
		Assert.Equal(1, Global.MissionDDone);
		Assert.Equal(LastGame.LOST, Global.LastGameStatus);
		Assert.Equal(0, PlayerPrefs.GetInt("Mission1Done"));
	}

	[Fact]
	public void TheResultsShowTheMissionAndTheirButtonLeadsBackToTheMenu()
	{
		Play(GameModeEnum.KillMode);
		// Two kills, then exiting through pause, bring up the results.
		Fight(() => Game.EnemyKilled >= 2);
		Program.Tap("Pause");
		Program.Tap("PauseExit");
		Assert.True(TestWorld.RunUntil(() => GameplayMissionStatus.CanExitToMenu && Active("Window")));
		// The kills count up in about two seconds.
		Program.Wait(2.5f);
		Assert.Equal(Game.EnemyKilled.ToString(), Game.gameplayMissionStatus.Kills.text);
		Program.Tap("NavToMenu");
		Assert.True(TestWorld.RunUntil(() => Scene == "Menu3.0"));
		// The smigielko flag set by the constructor is still 1 after going back to the menu.
		Assert.Equal(1, PlayerPrefs.GetInt("smigielko"));
	}

	[Fact]
	public void TheFirstRunTutorialMissionLeadsPageByPageToTheWaves()
	{
		// Deleting every pref undoes the constructor's flags, so the program starts as a first run
		// and opens Level_02.
		PlayerPrefs.DeleteAll();
		Program.Start();
		Assert.True(TestWorld.RunUntil(() => GameObject.Find("CloseLoader") != null));
		Program.Tap("CloseLoader");
		Assert.True(TestWorld.RunUntil(() => Scene == "Level_02" && Active("LoadingGame/CloseButton")));
		Program.Tap("CloseButton");
		Assert.True(TestWorld.RunUntil(() => Active("TutorialPages7")));
		// Touches in the first second of the mission are not taken for looking around.
		Program.Wait(1);
		// The tutorial starts on page 21, before its own Start button.
		Assert.Equal(21, MenuController.TutorialPage);

		Program.Tap("StartTutorialButton");
		Assert.True(Active("TutorialPages0"));
		Assert.Equal(1, PlayerPrefs.GetInt("tutorialMode"));
		// Looking around more than two degrees, then two seconds.
		Program.Drag("PlayerCamera", 3000, 0);
		Program.Wait(2.5f);
		Assert.True(Active("TutorialPages1"));
		Program.Drag("PlayerCamera", -3000, 0);
		Program.Tap("ShootSpritePosition");
		Assert.True(Active("TutorialPages2"));
		// Buying ammo in the tutorial is free, and the wave manager stays off until the reload
		// page.
		int silver = Silver;
		Program.Tap("BuyAmmo");
		Assert.True(Active("TutorialPages3"));
		Assert.Equal(silver, Silver);
		Assert.False(Game.wavemanager.gameObject.activeSelf);
		Program.Tap("Reload");
		Assert.True(TestWorld.RunUntil(() => Active("TutorialPages4")));
		Assert.True(Game.wavemanager.gameObject.activeSelf);

		// The tutorial's timers, once the waves start, count the time played.
		Game.SendMessage("StartWaveManager");
		Program.Wait(2);
		Assert.InRange(TutorialController.time_to_pass_InGame, 1.9f, 2.1f);
		Assert.InRange(TutorialController.time_to_pass_minus_directions_InGame, 1.9f, 2.1f);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void HeadshotsDealHalfAgainAndBodyHitsLoseTheArmourShareUnlessTheBulletsPierce(bool piercing)
	{
		if (piercing)
			BoostData.SetBoostEquiped(BoostEnum.ARMOR_PIERCING_BULLET, 0);
		PlayerPrefs.SetInt("GrenadeHint", 1);
		Play(GameModeEnum.KillMode, 21);
		float damage, lost;
		int silver = Silver;
		Hurt(out damage, out lost, e => true);
		// A headshot loses half again the damage: 10 damage removes 15, compared to 3 decimals.
		Assert.Equal(damage * 1.5f, lost, 3);
		Assert.Equal(1, Game.Headshots);
		Assert.Equal(silver + 5, Silver);

		// A grenade clears the map; looking two degrees down, at the bodies of armoured (green) zombies far off.
		Program.Tap("Grenade");
		Program.Drag("PlayerCamera", 0, -2200);
		// Only armoured zombies more than 15 units away qualify.
		EnemyController green = Hurt(out damage, out lost, e => e.ARMOR > 0 && e.transform.position.z < -15);
		// Armour takes its share: ARMOR 20 and damage 10 give a loss of 8. With piercing rounds
		// the full 10 is lost.
		Assert.Equal(piercing ? damage : damage * (1 - green.ARMOR / 100f), lost, 3);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AReloadTakesTheGunsReloadTimeUnlessTheNoReloadBoostRefillsAtOnce(bool noReload)
	{
		if (noReload)
			BoostData.SetBoostEquiped(BoostEnum.NO_RELOAD, 0);
		Play(GameModeEnum.KillMode);
		Fight(() => Gun.Ammo < 5);
		Program.Tap("Reload");
		// Without the boost, a reload empties the 4 rounds into the reserve (4 + 5 = 9) and
		// refills 5 after the reload time; with it, the gun shows 5 and 4 at once.
		Assert.Equal(noReload ? 5 : 0, Gun.Ammo);
		Assert.Equal(noReload ? 4 : 9, Gun.AmmoTotal);
		Assert.Equal(!noReload, Active("ReloadAnim"));
		float start = Time.time;
		// Frames are stepped at Program.FrameTime, up to 200 of them, while the refill is awaited.
		Assert.True(TestWorld.RunUntil(() => Gun.Ammo == 5, 200, Program.FrameTime));
		// The refill lands between 1.8 and 2.2 seconds, or at once with the boost.
		Assert.InRange(Time.time - start, noReload ? 0 : 2.2f - 0.4f, noReload ? 0 : 2.2f);
		Assert.Equal(4, Gun.AmmoTotal);
	}

	[Fact]
	public void ALookAcrossNorthWidensTheSightsOnlyByItsOwnTurn()
	{
		Play(GameModeEnum.KillMode);
		// The player faces half a degree east of north, so a look a degree west crosses 0/360.
		Program.Find("Player").transform.eulerAngles = new Vector3(0, 0.5f, 0);
		Program.Wait(8);
		// Dragging left turns the camera past 0/360 to between 350 and 360 degrees; Aim staying
		// below 1.5 shows the crossing counted only as the small turn.
		Program.Drag("PlayerCamera", -1100, 0);
		Assert.InRange(Program.Find("PlayerCamera").transform.eulerAngles.y, 350, 360);
		Assert.True(Player.Aim < 1.5f);
	}

	[Fact]
	public void TheHandSwaysKeepTheirRestAndEachCycleEndsWhereTheNextStarts()
	{
		// HendShake gets one cycle on a 0-to-1 curve, a one-second period and a rotation force of
		// 2. Its z angle of 30 must hold every frame, to 3 decimals.
		var hend = new GameObject("HendShake");
		hend.transform.eulerAngles = new Vector3(10, 20, 30);
		var curve = new AnimationCurve();
		curve.AddKey(new Keyframe { time = 0, value = 0 });
		curve.AddKey(new Keyframe { time = 1, value = 1 });
		hend.AddComponent<HendShake>().Cycles = new[] { new Cycle { CycleCurve = curve, CurveInCyclePos = 1, CurveInCycleRot = 1,
			MinRangeSec = 1, MaxRangeSec = 1, MinForceRot = 2, MaxForceRot = 2 } };
		// The second sway as the inspector leaves it: no large cycles, a sway of 1 each way.
		var hand = new GameObject("HandShakev2");
		hand.transform.eulerAngles = new Vector3(10, 20, 30);
		HandShakev2 v2 = hand.AddComponent<HandShakev2>();
		// Both Mnoznik values are set to 1, for the sway of 1 each way.
		v2.MnoznikPos = v2.MnoznikRot = 1;
		float step = 0;
		Vector3 pos = hand.transform.position, rot = hand.transform.eulerAngles;
		for (int i = 0; i < 300; i++)
		{
			Engine.Frame(Program.FrameTime);
			Assert.Equal(30, hend.transform.eulerAngles.z, 3);
			Vector3 d = hand.transform.position - pos, r = hand.transform.eulerAngles - rot;
			// Keeps the largest single-frame change across every position and angle component of
			// HandShakev2.
			step = Math.Max(step, new[] { d.x, d.y, d.z, r.x, r.y, r.z }.Max(v => Math.Abs(v)));
			pos = hand.transform.position;
			rot = hand.transform.eulerAngles;
		}
		// A half-wave of 1 over at least 0.3 s moves at most about 0.35 a frame.
		Assert.InRange(step, 0.01f, 0.4f);
	}

	[Fact]
	public void ASecondFingersTouchPressesTheObjectUnderIt()
	{
		// Tagged MainCamera so that Camera.main finds it for the screen points.
		var camera = new GameObject("Camera");
		camera.AddComponent<Camera>();
		camera.tag = "MainCamera";
		new GameObject("TouchToMouse").AddComponent<TouchToMouse>();
		// The buttons sit at x -2 and 2, ten units in front of the camera.
		GameObject held = Button(-2), pressed = Button(2);
		Engine.Frame(Program.FrameTime);
		Vector3 first = Camera.main.WorldToScreenPoint(held.transform.position);
		Input.SetMouse(first, true);
		Input.SetTouches(new Touch { position = first, phase = TouchPhase.Began });
		Engine.Frame(Program.FrameTime);
		Input.SetTouches(new Touch { position = first, phase = TouchPhase.Stationary },
			new Touch { fingerId = 1, position = Camera.main.WorldToScreenPoint(pressed.transform.position), phase = TouchPhase.Began });
		Program.Wait(0.5f);
		Assert.Equal(0.9f, pressed.transform.localScale.x, 3);
	}

	static GameObject Button(float x)
	{
		// The box collider lets a touch hit the button, and ButtonAnim scales it when it is
		// pressed.
		var button = new GameObject("Button");
		button.transform.position = new Vector3(x, 0, 10);
		button.AddComponent<BoxCollider>();
		button.AddComponent<ButtonAnim>();
		return button;
	}
}
