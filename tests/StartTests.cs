/*
 * Tests launch the game through Program.Start and step the world with TestWorld.RunUntil and
 * Program.Wait, checking which scene each saved state reaches. A first run goes through the loader
 * to the tutorial mission with its starting grants, and a later run waits on the privacy popup.
 * Once smigielko is 1, a run goes straight to the menu. The last test runs the intro's switcher
 * and fade controllers on their own and checks their timing.
 */
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Starting the game through the host's own scenes, as a player launches it.</summary>
public class StartTests
{
	public StartTests()
	{
		TestWorld.Fresh();
		Environment.SetEnvironmentVariable("UNITY_WWW_ROOT", null);
	}

	static string Scene { get { return SceneManager.GetActiveScene().name; } }

	[Fact]
	public void AFirstStartReachesTheTutorialMissionWithTheFirstRunGrants()
	{
		Program.Start();
		Assert.True(TestWorld.RunUntil(() => Scene == "Loader"));
		// Without the kill switch download the saved-copy fallback asks for the privacy popup.
		Assert.True(TestWorld.RunUntil(() => GameObject.Find("CloseLoader") != null));
		Program.Tap("CloseLoader");
		// LoadGame's loading card stays over the tutorial mission until it is tapped away.
		Assert.True(TestWorld.RunUntil(() => Scene == "Level_02"));
		Assert.NotNull(Object.FindObjectOfType<LoadingGame>());
		Assert.Equal(1000, VirtualCurrencyManager.GetCurrencyBalance("NormalCoins"));
		Assert.Equal(10, VirtualCurrencyManager.GetCurrencyBalance("GoldCoins"));
		Assert.Equal(3, Global.Grenade);
		Assert.Equal(3, Global.Medkit);
		Assert.True(GunData.GunIsBought(1));
		Assert.Equal(1, GunData.GetPrimaryWeapon());
		Assert.Equal(1, Global.SesionCounter);
	}

	[Fact]
	public void ALaterStartReachesTheMenuAndWaitsForThePrivacyPopupToClose()
	{
		PlayerPrefs.SetInt("TutorialDone", 1);
		PlayerPrefs.SetInt("GameSession", 1);
		Program.Start();
		Assert.True(TestWorld.RunUntil(() => GameObject.Find("CloseLoader") != null));
		// Five seconds of waiting still leaves the Loader scene, because only tapping CloseLoader
		// moves on.
		Program.Wait(5);
		Assert.Equal("Loader", Scene);
		Program.Tap("CloseLoader");
		Assert.True(TestWorld.RunUntil(() => Scene == "Menu3.0"));
		// Closing the popup stores smigielko as 1, the saved state the next test starts from to
		// skip the popup.
		Assert.Equal(1, PlayerPrefs.GetInt("smigielko"));
		Assert.True(MenuController.instance != null);
	}

	[Fact]
	public void AStartAfterThePrivacyPopupWasClosedGoesStraightToTheMenu()
	{
		PlayerPrefs.SetInt("TutorialDone", 1);
		PlayerPrefs.SetInt("GameSession", 1);
		PlayerPrefs.SetInt("smigielko", 1);
		Program.Start();
		Assert.True(TestWorld.RunUntil(() => Scene == "Menu3.0"));
		Assert.Null(GameObject.Find("CloseLoader"));
	}

	[Fact]
	public void TheIntrosTimedObjectsShowInTurnEachForItsOwnTime()
	{
		GameObject[] shots = { new GameObject("Shot1"), new GameObject("Shot2"), new GameObject("Shot3") };
		GameObjectSwitcher switcher = new GameObject("GameObjectSwitcher").AddComponent<GameObjectSwitcher>();
		switcher.GameObjects = shots;
		switcher.Time = new[] { 1f, 1f, 1f };
		GameObject[] fades = { new GameObject("Fade1"), new GameObject("Fade2") };
		new GameObject("GameObjectFadeController").AddComponent<GameObjectFadeController>().GameObjectWithTime = new[] {
			new GameObjectWithTime { gameObject = fades[0], time = 1 }, new GameObjectWithTime { gameObject = fades[1], time = 2 } };
		// At 2.5 s the switcher, at 1 s per object, has reached Shot3 and hidden the first two,
		// while both fades, due at 1 s and 2 s, are shown.
		Program.Wait(2.5f);
		Assert.Equal(new[] { false, false, true }, shots.Select(g => g.activeSelf));
		Assert.Equal(new[] { true, true }, fades.Select(g => g.activeSelf));
	}
}
