/*
 * Supplies the mission half of the Scenes tables: Build uses MissionObjects for any scene whose
 * name starts with "Level_", and merges MissionValues and MissionInactive with the start and menu
 * tables for every scene it builds. The entries become objects and components first. Next, each
 * "name.position" value places every created object of that name. Last, SceneFiller fills the
 * serialized fields, looking up "object.field" before "Type.field". Build merges the value tables
 * with ToDictionary, so a key repeated across them throws and no scene is built.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The mission scenes, Level_01 to Level_11: every script a mission runs, and the prefabs ('#') its
/// code instantiates: the 18 guns, the nine zombie kinds and two bosses with their head and body
/// hit-boxes, the five mercenaries, the thrown object, the crate and the barrels. The player stands
/// at the origin and looks along -z from 1.6 up; zombies come from 30 ahead, a crate floats just
/// above the line of sight and a barrel stands just below it (a look of about a degree, a drag of
/// about 1100 pixels, brings either into the sights). The HUD sits 10 in front of the GUI camera
/// (Camera.main, up at y 500); the touch buttons each have their own spot on the screen: fire at the
/// bottom right, reload and ammo above it, grenade and medkit on the left, skip-overheat at the top.
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// Build makes each path segment once and reuses it after that, so a '!' or '#' counts only on
	/// the entry that first creates the object. "!Revive/ReviveOk" starts Revive inactive, and
	/// "Revive/ReviveCancel" finds it already made. TutorialPages7 is created first, under its
	/// button, and the Concat adds pages 0 to 6, eight pages in all, which matches the eight names
	/// in GameController.TutorialPages. Each zombie kind adds three entries and each boss three.
	/// Only kind 7 also gets a KamikazeController.
	/// </summary>
	static readonly string[] MissionObjects = new[] {
		"cameragui:Camera,AudioListener", "Clicker:Clicker", "TimeSmoother:MIVEFEN.TimeSmoother",
		"Ground:BoxCollider,Tag=Ground,Scale=400 1 400", "Railroad:BoxCollider,Tag=Railroad,Scale=2 1 400", "TargetToView:Tag=TargetToView",
		// core
		"GameController:GameController", "GameController/!OverheatHint/OverheatHintOk:Button",
		"GameController/!ExitPopup/CloseExitFromGamePopup:CloseExitFromGamePopup",
		"GameController/!TutorialPages7/StartTutorialButton:StartTutorialButton",
		"!Revive/ReviveOk:Button", "Revive/ReviveCancel:Button",
		"!Player:PlayerController,Tag=Player,Turn=0 180 0", "Player/PlayerCamera:Camera,MouseLooking,CameraController", "Player/PlayerCamera/HandR",
		"CountingObj:CountingObj", "Weather:WeatherController,AmplifyColorEffect", "Hints:HintsController",
		"ShowMissionComplete:ShowMissionComplete", "PopupController:PopupController",
		"PopupController/!BuyItemGoldPopup/Button1:Button1", "PopupController/BuyItemGoldPopup/Button2:Button2",
		"PopupController/!InfoPupup/Button1:Button1",
		// enemies and props
		"!WaveManager:WaveManagerv2", "Spawners0:ZombieSpawner,Renderer", "Spawners1:ZombieSpawner,Renderer", "Spawners2:ZombieSpawner,Renderer",
		"BossSpawnPlaceHolder", "MerceneryPlaceHolder", "Crates:CrateController", "CratePlaceHolders", "Barrels:BarrelController", "BarrelPlaceHolders0",
		// the HUD
		"!GUI:GUIController", "GUI/ShootSpritePosition", "GUI/Grenade:GrenadeButton", "GUI/Medkit:MedkitButton", "GUI/Reload:Reload",
		"GUI/BuyAmmo:BuyAmmo", "GUI/ChangeGun:ChangeGun", "GUI/!SkipOverheat:SkipOverheat", "GUI/AutoAimSwitch:SwitchAutoAim",
		"GUI/AutoAimViewFinder:AutoAimViewFinder", "GUI/Viewfinder:ViewFinder", "GUI/!ReloadAnim:ReloadAnim", "GUI/!alertShow:AlertShow",
		"GUI/!HealMercenaryButton:MercenaryHealButton", "GUI/Pause:PauseButton",
		"GUI/!PauseButton/PauseResume:Button", "GUI/PauseButton/PauseRestart:Button", "GUI/PauseButton/PauseExit:ExitButton",
		"GUI/PauseButton/pauseSettingsOff/PauseSettings:InGameSettingsButton", "GUI/PauseButton/!pauseSettingsOn/PauseSettingsBack:Button",
		"GUI/PauseButton/pauseSettingsOn/MusicButton:MusicButton", "GUI/PauseButton/pauseSettingsOn/SoundButton:SoundButton",
		"GUI/!InGameShop:BuyItemHUDController", "GUI/InGameShop/Buy1Grenade:Buy1Grenade", "GUI/InGameShop/Buy3Grenade:Buy3Grenade",
		"GUI/InGameShop/Buy10Grenade:Buy10Grenade", "GUI/InGameShop/Buy1Medkit:Buy1Medkit", "GUI/InGameShop/Buy3Medkit:Buy3Medkit",
		"GUI/InGameShop/Buy10Medkit:Buy10Medkit", "GUI/InGameShop/CloseItemShop:CloseShop",
		"GUI/!BuySilverHUD:BuySilverHUDController", "GUI/BuySilverHUD/CloseSilverShop:CloseShop",
		// results and sharing
		"!GameplayMissionStatus:GameplayMissionStatus", "GameplayMissionStatus/LvlBar:UiFill,SpriteRenderer",
		"GameplayMissionStatus/!Window/NavToMenu:NavToMenu", "GameplayMissionStatus/Window/ShareButton:ShareButton",
		"GameplayMissionStatus/Window/WatchVideoButton:Button",
		"!SharePopup:SharePopup", "SharePopup/CloseSharePopup:CloseSharePopup", "SharePopup/FacebookButton:FacebookButton",
		"SharePopup/TwitterUnity:TwitterUnity",
		// prefabs
		"#ThrowObject:ThrowObject,BoxCollider", "#CratePrefab:Crate,BoxCollider",
		"#BarrelPrefabPetrol:Barrel,BoxCollider", "#BarrelPrefabAcid:Barrel,BoxCollider",
	}
		.Concat(Enumerable.Range(0, 7).Select(i => "GameController/!TutorialPages" + i))
		.Concat(Enumerable.Range(1, 18).Select(n => "#Gun" + n + ":GunController,Animator"))
		.Concat(Enumerable.Range(1, 9).SelectMany(n => new[] {
			"#EnemyT" + n + ":EnemyController,Animator,Renderer" + (n == 7 ? ",KamikazeController" : ""),
			"#EnemyT" + n + "/HeadBox:BoxCollider,Tag=Head,Scale=0.5 0.5 0.5", "#EnemyT" + n + "/BodyBox:BoxCollider,Tag=Body,Scale=0.7 1 0.5" }))
		.Concat(Enumerable.Range(1, 2).SelectMany(n => new[] {
			"#Boss" + n + ":BossController,Animator,Renderer",
			"#Boss" + n + "/BossHead:BoxCollider,Tag=Head", "#Boss" + n + "/BossBody:BoxCollider,Tag=Body,Scale=1.5 2.5 1" }))
		.Concat(Enumerable.Range(1, 5).Select(n => "#MercenaryAI" + n + ":MercenaryAIController,Animator"))
		.ToArray();

	/// <summary>The skill each mercenary's prefab carries (mercenary 1, the plain turret, has none: power 0).</summary>
	static readonly MercenaryEnumSkill[] mercenarySkills = {
		MercenaryEnumSkill.DAMAGE_BONUS, MercenaryEnumSkill.HEALTH_REGENERATION, MercenaryEnumSkill.REDUCE_DAMAGE,
		MercenaryEnumSkill.DAMAGE_BONUS, MercenaryEnumSkill.EXTRA_CASH };

	/// <summary>
	/// A string for an object field names a scene object, and Convert takes the first one with that
	/// name, so a name missing from MissionObjects throws. A number for an array field is its
	/// length: CameraController.CameraAnimations gets 18 blank placeholder elements. A ".position"
	/// key sets the world position of every object with that name, so all nine HeadBox children
	/// share one value. An anonymous object in supplys becomes a new element: "CASH" is parsed into
	/// the field's enum, and Amount and probability are converted to their field types.
	/// </summary>
	static readonly Dictionary<string, object> MissionValues = new Dictionary<string, object>
	{
		["cameragui.position"] = new Vector3(0, 500, 0),
		// the HUD, popups and results 10 in front of the GUI camera, away from the player's sights
		["GUI.position"] = new Vector3(0, 500, 10), ["GameController.position"] = new Vector3(0, 500, 10),
		["Revive.position"] = new Vector3(0, 500, 10), ["PopupController.position"] = new Vector3(0, 500, 10),
		["GameplayMissionStatus.position"] = new Vector3(0, 500, 10), ["SharePopup.position"] = new Vector3(0, 500, 10),
		["Ground.position"] = new Vector3(0, -0.5f, 0), ["Railroad.position"] = new Vector3(60, -0.5f, 0),
		["TargetToView.position"] = new Vector3(0, 1.6f, 0), ["PlayerCamera.position"] = new Vector3(0, 1.6f, 0),
		["HandR.position"] = new Vector3(-0.3f, 1.3f, -0.5f),
		["Spawners0.position"] = new Vector3(0, 0, -30), ["Spawners1.position"] = new Vector3(1.5f, 0, -30), ["Spawners2.position"] = new Vector3(-1.5f, 0, -30),
		["BossSpawnPlaceHolder.position"] = new Vector3(0, 0, -25), ["MerceneryPlaceHolder.position"] = new Vector3(-2, 0, -1),
		["CratePlaceHolders.position"] = new Vector3(0, 2.2f, -12), ["BarrelPlaceHolders0.position"] = new Vector3(0, 1, -10),
		["HeadBox.position"] = new Vector3(0, 1.5f, 0), ["BodyBox.position"] = new Vector3(0, 0.7f, 0),
		["BossHead.position"] = new Vector3(0, 3, 0), ["BossBody.position"] = new Vector3(0, 1.5f, 0),
		// the touch buttons, 10 in front of the GUI camera (62.35 pixels a unit)
		["ShootSpritePosition.position"] = new Vector3(7.4f, 496.6f, 10), ["Reload.position"] = new Vector3(7.4f, 501, 10),
		["BuyAmmo.position"] = new Vector3(5.1f, 501, 10), ["Grenade.position"] = new Vector3(-7.7f, 496.6f, 10),
		["Medkit.position"] = new Vector3(-7.7f, 500, 10), ["SkipOverheat.position"] = new Vector3(0, 504.2f, 10),
		["GameController.TutorialPages"] = Enumerable.Range(0, 8).Select(i => "TutorialPages" + i).ToArray(),
		["GameController.Bosses"] = new[] { "Boss1", "Boss2" },
		["GameController.Mercerys"] = Enumerable.Range(1, 5).Select(n => "MercenaryAI" + n).ToArray(),
		["PlayerController.Guns"] = Enumerable.Range(1, 18).Select(n => "Gun" + n).ToArray(),
		["WaveManagerv2.Spawners"] = new[] { "Spawners0", "Spawners1", "Spawners2" },
		["WaveManagerv2.Enemys"] = Enumerable.Range(1, 9).Select(n => "EnemyT" + n).ToArray(),
		["CameraController.CameraAnimations"] = 18,
		["BoostItemInMenu.sprites"] = 8,
		["WeatherController.weatherGo"] = 1, ["WeatherController.TimeOfDayLutTextures"] = 1,
		["CrateController.supplys"] = new object[] { new { itemEnum = "CASH", Amount = 100, probability = 1f } },
		["BarrelController.BarrelPlaceHolders"] = new[] { "BarrelPlaceHolders0" },
		["Barrel.Range"] = 10f,
		["OverheatHintOk.control"] = "GameController", ["OverheatHintOk.methodToCall"] = "DeactivateOverheatHint",
		["ReviveOk.control"] = "GameController", ["ReviveOk.methodToCall"] = "ReviveOk",
		["ReviveCancel.control"] = "GameController", ["ReviveCancel.methodToCall"] = "ReviveCancel",
		["PauseResume.control"] = "GameController", ["PauseResume.methodToCall"] = "ResumeButton",
		["PauseRestart.control"] = "GameController", ["PauseRestart.methodToCall"] = "RestartButton",
		["PauseSettingsBack.control"] = "GameController", ["PauseSettingsBack.methodToCall"] = "DeactivateInGameSettings",
		["CloseItemShop.Shop"] = "InGameShop", ["CloseSilverShop.Shop"] = "BuySilverHUD",
		["WatchVideoButton.control"] = "GameplayMissionStatus", ["WatchVideoButton.methodToCall"] = "WatchVideo",
	}
		.Concat(Enumerable.Range(1, 18).SelectMany(n => new Dictionary<string, object> { ["Gun" + n + ".ID"] = n, ["Gun" + n + ".Animator"] = "Gun" + n }))
		.Concat(Enumerable.Range(1, 9).SelectMany(n => new Dictionary<string, object> {
			["EnemyT" + n + ".ID"] = n, ["EnemyT" + n + ".enemysNormalType"] = "EnemyT" + n,
			["EnemyT" + n + ".renderer"] = "EnemyT" + n, ["EnemyT" + n + ".anim"] = "EnemyT" + n,
			["EnemyT" + n + ".AttackAnim"] = n == 7 ? "Kamikaze" : "Attack" }))
		.Concat(Enumerable.Range(1, 2).SelectMany(n => new Dictionary<string, object> { ["Boss" + n + ".renderer"] = "Boss" + n, ["Boss" + n + ".anim"] = "Boss" + n }))
		.Concat(Enumerable.Range(1, 5).SelectMany(n => new Dictionary<string, object> {
			["MercenaryAI" + n + ".ID"] = n, ["MercenaryAI" + n + ".mercenaryEnum"] = (MercenaryEnum)(n - 1),
			["MercenaryAI" + n + ".mercenaryEnumSkill"] = mercenarySkills[n - 1], ["MercenaryAI" + n + ".animator"] = "MercenaryAI" + n }))
		.ToDictionary(v => v.Key, v => v.Value);

	/// <summary>
	/// These are "Type.field" keys, and they act only when Create makes a new placeholder for a
	/// field that has no value. If the field's name matches a scene object, that object is used
	/// instead, so its own '!' decides whether it starts active and the entry has no effect. Array
	/// elements made from a table number get no key and always start active.
	/// </summary>
	static readonly HashSet<string> MissionInactive = new HashSet<string>
	{
		"GameController.GrenadeHint", "GameController.SkipIntroOutroButton", "GUIController.InfiniAmmo",
		"PopupController.BuyItemNormalPopup", "PopupController.SuggestionPopup", "PopupController.AppRater",
		"PopupController.AppRaterThanks", "PopupController.ExitPopup", "PopupController.LevelUpTutorial",
		"HintsController.GrenadeHintView", "HintsController.MedkitHintView",
		"GameplayMissionStatus.Rank2", "GameplayMissionStatus.Rank3", "GameplayMissionStatus.Rank4", "GameplayMissionStatus.Rank5",
		"GameplayMissionStatus.TermsOfService", "GameplayMissionStatus.REWARD",
	};
}
