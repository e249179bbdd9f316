/*
 * Runs one mission in the gameplay scene, from setup through rewards to the return to the menu.
 * Start applies any daily bonus and waits while isPause is set, then StartMission loads the
 * mission settings, spawns the hired mercenary and enables the wave manager. Each frame, Update
 * handles the back key and tutorial pages; while inGame is set and isPause is not, it also runs
 * the countdowns and the win or death checks in UpdateRequiremen. Win, death and exit paths call
 * StopGame, which clears enemies and sets isPause, and then start the EndGame coroutine, which
 * saves stats, pays coins and hands off to ContinueLoading and the menu scene. Start resets the
 * per-mission static counters.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using MIVEFEN;
using MIVEFEN.Rater.Standard;

// GameController class. Contains most of the game logic of the game itself.
public class GameController : MonoBehaviour 
{
	// Wave difficulty modifiers
	public static float NorWaveDifficulty = 1;
	public static float AlertWaveDifficulty = 1;

	// Reference to self
	public static GameController instance;

	// Variables to pause and resume the game.
	public static bool isPause;

	// Variable to check if the game is running
	public static bool inGame ;

	// Variable to check is in shop
	public static bool InShop;
	// References to others main game scripts
	public PlayerController playercontroller;
	public GUIController guicontroller;
	public HintsController hintsController;
	public BuyItemHUDController buyItemHUDController;
	public BuySilverHUDController buySilverHUDController;
	public WaveManagerv2 wavemanager;
	public GameplayMissionStatus gameplayMissionStatus;

	// Display current mission number.
	public int Mission = 7;
	/// <summary>
	/// Taken from MissionData.MissionToRuntxt in LoadMission and passed to PostGameController.Win
	/// alongside Mission.
	/// </summary>
	public int Missiontxt = 7;
	// Game mode and difficulty to use in this game.
	public GameModeEnum gamemode;
	public GameDifficultyEnum difficulty;

	/// <summary>
	/// Nope means no bonus. Start sets this from DailyRewardController, and EndGame multiplies
	/// coins or Exp by it.
	/// </summary>
	public DailyRewardEnum dailyReward = DailyRewardEnum.Nope;

	// Variables to check the victory requirements and progress.
	public int EnemyToKill;
	/// <summary>
	/// Counted down by scaled time in Update while the mission runs. In SurviveMode the mission
	/// ends when it reaches zero, and the last five whole seconds are announced.
	/// </summary>
	public float TimeToSurvive;

	// Reference to camera controller
	public CameraController cameraController;
	public CountingObj countingObj;

	// Auto aim component.
	public AutoAimViewFinder autoAimViewFinder;
	// Noraml ViewFinder component.
	public GameObject NormalViewFinder;
	// Whole auto aim component.
	public GameObject AutoAimSwitch;

	// Variable to check if the player can pause game.
	public bool CanPause = true;

	// Variable to add exp after a mission is completed.
	public int Exp;
	// Variable to check message on countingObj.
	private int Msg;

	// Variables to check for victory.
	public int EnemyKilled;
	/// <summary>
	/// Added to the Global totals in EndGame; Headshots, CriticalHits and EnemyKilled are also sent
	/// to PostGameController.
	/// </summary>
	public int Headshots;
	public int CriticalHits;
	public int Shots;
	public int Hits;

	// Reference to mercenary.
	public GameObject MerceneryPlaceHolder;
	public GameObject[] Mercerys;
	/// <summary>
	/// Null unless LoadMercenary spawned a mercenary.
	/// </summary>
	public MercenaryAIController MercenaryHired;

	// Isingame
	public static bool isInGame;

	/// <summary>
	/// Revive offer panel. Dead shows it when the player holds at least 5 gold coins, and ReviveOk
	/// or ReviveCancel closes it.
	/// </summary>
	public GameObject Revive;

	// Reference to a Boss
	public GameObject BossSpawnPlaceHolder;
	public GameObject[] Bosses;
	/// <summary>
	/// Set only in KillBoss missions; UpdateRequiremen ends the game once its HP is zero or below.
	/// </summary>
	public BossController BossToKill;

	// Reference to shootingdownable objects.
	public GameObject[] ShootingDownObjects;

	// Reference to gun camera,
	public GameObject GunCamera;

	// A script to load original mission complete UI, and use it in game as well.
	public ShowMissionComplete showMissionComplete;

	// Tutorial pages
	public GameObject[] TutorialPages;

	// Heal Mercenary button
	public GameObject HealMercenaryButton;


	// Intro Outro
	public GameObject SkipIntroOutroButton;

	// GamePlay Sounds
	public AudioSource Win;
	public AudioSource Lose;
	public AudioSource[] LowHpSound;
	public AudioSource MercenaryDying;

	// Exit Popup
	public GameObject ExitPopup;

	// Test
	public GameObject[] TestObjs;

	// HintTutorial GO
	public GameObject GrenadeHint;
	/// <summary>
	/// While this is active, Update forces timeScale to 0 every frame, and DeactivateOverheatHint
	/// restores it.
	/// </summary>
	public GameObject OverheatHint;

	// Intro outro state
	private IntroOutroEnum introOutroEnum;

	// For Swrve rewards
	public static float TimeInMission;
	/// <summary>
	/// Per-mission counters; ResetSwrveProp zeroes most of them when Start runs.
	/// </summary>
	public static int GrenadeUsed;
	public static int MedkitUsed;
	public static int AmmoPacksBought;
	public static int ReloadsDone;
	public static int EqualMinHealth;
	public static int PopUpRevive;
	public static int RevivePurchased;
	public static bool EqualMinHealthBool;
	public bool resumetointro;

	// Reset per-mission statistics
	private void ResetSwrveProp()
	{
		NorWaveDifficulty = 1;
		AlertWaveDifficulty = 1;
		TimeInMission = 0f;	
		GrenadeUsed = 0;
		MedkitUsed = 0;
		AmmoPacksBought = 0;
		ReloadsDone = 0;
		PopUpRevive = 0;
		RevivePurchased = 0;
	}

	// Use this for initialization
	IEnumerator Start ()
	{
		PostGameController.Init();
		isInGame = true;
		Global.gameCounter++;
		SharePopup.Share = false;
		Global.GameCounterInRow++;
		ResetSwrveProp();

		// Store instance.
		instance = this;
		// inGame stays false until StartMission, so Update neither counts time nor checks
		// requirements during setup.
		inGame = false;

		NorWaveDifficulty = 1f;
		AlertWaveDifficulty = 1f;
		GrenadeUsed = 0;
		MedkitUsed = 0;
		TimeInMission = 0f;
		// Caps rendering at 30 frames per second.
		Application.targetFrameRate = 30;
		Global.BackAction = null;
		HealMercenaryButton.SetActive (false);

			// A session launched from Facebook goes straight to EndGame and skips mission setup.
			if (FacebookUnity.RunFromFaceBook) {
				StartCoroutine ("EndGame");
			} else {
				if (DailyRewardController.CanGetDailyReward ()) {
					int rewardNo = DailyRewardController.GetRewardNo ();
					// The reward number is cast straight to DailyRewardEnum, so it must match the
					// enum values. A value outside Day1 to Day5 leaves BonusText unchanged but
					// still shows the Bonus panel.
					dailyReward = (DailyRewardEnum)rewardNo;
					switch (dailyReward) {
					case DailyRewardEnum.Day1:
						guicontroller.BonusText.text = "Silver x2";
						break;
					case DailyRewardEnum.Day2:
						guicontroller.BonusText.text = "XP x2";
						break;
					case DailyRewardEnum.Day3:
						guicontroller.BonusText.text = "Silver x3";
						break;
					case DailyRewardEnum.Day4:
						guicontroller.BonusText.text = "XP x3";
						break;
					case DailyRewardEnum.Day5:
						guicontroller.BonusText.text = "Silver+XP x4";
						break;
					}
					guicontroller.Bonus.SetActive (true);
				} else {
					guicontroller.Bonus.SetActive (false);
				}
				// Setup waits one frame at a time until isPause is false.
				while (isPause) {
					yield return null;
				}
				// Hides the counter, the alert and the whole GUI; StartMission turns the GUI back
				// on.
				countingObj.gameObject.SetActive (false);
				guicontroller.alertShow.gameObject.SetActive (false);
				guicontroller.gameObject.SetActive (false);

				StartMission ();
			}
	}

	private void StartEndGame()
	{
		Global.BackAction = null;
		guicontroller.gameObject.SetActive(true);
		introOutroEnum = IntroOutroEnum.NOPE;
		SkipIntroOutroButton.SetActive(false);
		StartCoroutine (EndGame ());
	
	}

	private void StartMission()
	{
		Global.BackAction = null;
		introOutroEnum = IntroOutroEnum.NOPE;

		playercontroller.gameObject.SetActive (true);

		SkipIntroOutroButton.SetActive (false);

		GunCamera.SetActive (true);
		// Ten fresh slots for AddShootingDownObjects. A shot-down object that arrives when all ten
		// are filled is not tracked, so StopGame will not destroy it.
		ShootingDownObjects = new GameObject[10];
		guicontroller.gameObject.SetActive (true);

		// LoadMission runs first, so wavemanager.Mission is already set when the wave manager is
		// enabled below.
		LoadMission ();

		LoadMercenary ();

		// In the tutorial the wave manager stays off here; StartWaveManager enables it and starts
		// the tutorial timers.
		if(!MenuController.IsTutorial)
			wavemanager.gameObject.SetActive(true);

		inGame = true;
	}

	private void StartWaveManager ()
	{
		TutorialController.bool_time_to_pass_InGame = true;
		if (MenuController.IsTutorial) {
			TutorialController.bool_time_to_pass_minus_directions_InGame = true;
		}
		wavemanager.gameObject.SetActive (true);
	}

	private void Update()
	{
		// Tutorial timers use unscaled time, so they keep running while timeScale is 0 during
		// pause or hints.
		if (TutorialController.bool_time_to_pass_InGame) {
			TutorialController.time_to_pass_InGame += Time.unscaledDeltaTime;
		}

		if (TutorialController.bool_time_to_pass_minus_directions_InGame) {
			TutorialController.time_to_pass_minus_directions_InGame += Time.unscaledDeltaTime;
		}

		// The back key is handled in priority order: first a pending Global.BackAction, then
		// closing the shop's silver purchase panel, then toggling pause depending on whether the
		// pause panel is showing.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (!MenuController.BackButtonActive) {
				return;
			}
			if (Global.BackAction != null) {
				Global.BackAction ();
				// Cleared after the call, so an action does not stay registered for the next
				// press.
				Global.BackAction = null;
			} else if (guicontroller.InGameShop.activeSelf && buySilverHUDController.gameObject.activeSelf) {
				buySilverHUDController.gameObject.SetActive (false);
				guicontroller.InGameShop.SetActive (false);
				// Closing the shop restores normal time.
				Time.timeScale = 1;
			} else if (!guicontroller.PauseButton.activeSelf) {
				if (!isPause) {
					PauseButton ();
				}
			} else {
				ResumeButton ();
			}
		}
		//Tutorial GameObjectShower
		if (MenuController.IsTutorial)
		{
		// Tutorial pages from 14 up map to TutorialPages indices starting at 0. For example, page
		// 16 shows TutorialPages[2] and hides the rest.
		if(MenuController.TutorialPage >= 14)
		{
			for (int i = 0; i < TutorialPages.Length; i ++)
			{	
				// SetActive is called only when a page's state differs, so unchanged pages are not
				// toggled every frame.
				if (TutorialPages[i].activeSelf != (i == MenuController.TutorialPage - 14))
				{
						TutorialPages[i].SetActive (i == MenuController.TutorialPage - 14);
				}
			}
		}
		}

		// StopGame sets isPause, so once the game ends, time stops accumulating and
		// UpdateRequiremen no longer starts EndGame again.
		if (!isPause && inGame) {
			// Uses scaled deltaTime, so frames with timeScale 0 add nothing.
			TimeInMission += Time.deltaTime;
			TimeToSurvive -= Time.deltaTime;
			UpdateRequiremen ();
		}

		if (OverheatHint.activeSelf) {
			Time.timeScale = 0;
		}
	}

	/// <summary>
	/// Checks the current mode's goal each frame, updates the on-screen countdown, and ends the
	/// game on success or on the player's death.
	/// </summary>
	private void UpdateRequiremen()
	{
		switch (gamemode) {
		case GameModeEnum.KillMode:
			// Update countingObj when the player only needed to kill 5 enemy.	
			if (EnemyToKill - EnemyKilled <= 5 && Msg != EnemyToKill - EnemyKilled) {
				Msg = EnemyToKill - EnemyKilled;
				if (EnemyToKill - EnemyKilled == 1) {
					countingObj.text.text = (EnemyToKill - EnemyKilled).ToString () + " zombie demon left!";
				} else {
					countingObj.text.text = (EnemyToKill - EnemyKilled).ToString () + " zombie demons left!";
				}
				countingObj.Show ();
			}

			// True when the player already kill enough enemy.
			if (EnemyKilled >= EnemyToKill) {
				StopGame ();
				StartCoroutine (EndGame ());
			}

			break;

		case GameModeEnum.SurviveMode:
			// Update countingObj when the player needed to survive.
			if (TimeToSurvive <= 5 && Msg != (int)TimeToSurvive) {
				Msg = (int)TimeToSurvive;
				if ((int)TimeToSurvive == 1) {
					countingObj.text.text = ((int)TimeToSurvive).ToString () + " second left!";
				} else {
					countingObj.text.text = ((int)TimeToSurvive).ToString () + " seconds left!";
				}
				countingObj.Show ();
			}

			// True when the player already survived until time UP.
			if (TimeToSurvive <= 0) {
				StopGame ();
				StartCoroutine (EndGame ());
			}

			break;

		case GameModeEnum.KillBoss:
			// Null unless LoadMission spawned a boss.
			if (BossToKill != null) {
				if (BossToKill.HP <= 0) {
					StopGame ();
					StartCoroutine (EndGame ());
				}
			}
			break;
		}

		// Check if the player is dead then call Dead function, with a few time delay before can resume the game or back to menu.
		if ((int)playercontroller.HP <= 0) {
			Dead ();
		}
	}

	public void PauseButton()
	{
		// Pausing is refused while the in-game shop or the silver purchase panel is open.
		if (!guicontroller.InGameShop.activeSelf && !buySilverHUDController.gameObject.activeSelf) {
			Time.timeScale = 0;
			guicontroller.PauseButton.SetActive (true);

			DeactivateInGameSettings();
		}
	}

	public void ResumeButton()
	{
		DeactivateInGameSettings();

		// Hack
		if (!GrenadeHint.activeSelf) {
			Time.timeScale = 1;
		}
		
		guicontroller.PauseButton.SetActive (false);
	}

	public void RestartButton()
	{
		// Restores time before reloading, because timeScale keeps its value across scene loads.
		Time.timeScale = 1;
		UnityEngine.SceneManagement.SceneManager.LoadScene ("LoadGame");
	}

	public void ExitButton()
	{
		if(!MenuController.IsTutorial)
		{
		// Setting HP to 0 makes EndGame record the exit as a loss with no coin reward.
		playercontroller.HP = 0f;
		Time.timeScale = 1;
		StopGame ();
		
		StartCoroutine (EndGame ());
		}
		else
		{
		// In the tutorial, exiting only shows a confirmation popup, which the back key closes
		// through Global.BackAction.
		ExitPopup.SetActive(true);

		Global.BackAction = () => {
			Global.BackAction = null;
			ExitPopup.SetActive(false);
		};
		}
	}

	// Handle the case of death.
	private void Dead()
	{
		// A revive needs at least 5 gold coins, the amount ReviveOk debits; otherwise the game
		// ends as a loss.
		if (VirtualCurrencyManager.GetCurrencyBalance (CurrencyEnum.GoldCoins.ToString ()) >= 5) {
			Time.timeScale = 0f;
			// PopUpRevive counts offers, not frames: it rises only when the panel was hidden.
			if (!Revive.activeSelf)
				PopUpRevive++;
			Revive.SetActive (true);
		} else {
			StopGame();
			StartCoroutine (EndGame ());
		}
	}

	// Stop game and remove all remaining enemies
	private void StopGame()
	{
		// Disabling the wave manager stops spawning. Remaining enemies are zeroed, halted and
		// destroyed after 3 seconds so their dissolve animation can play.
		wavemanager.gameObject.SetActive (false);
		for (int i = 0; i < wavemanager.EnemysOnMap.Length; i++) {
			if (wavemanager.EnemysOnMap [i] != null) {
				wavemanager.EnemysOnMap [i].GetComponent<EnemyController> ().StartDissolveAnim ();
				wavemanager.EnemysOnMap [i].GetComponent<EnemyController> ().HP = 0;
				wavemanager.EnemysOnMap [i].GetComponent<EnemyController> ().AI = EnemyAI.Stop;
				Destroy (wavemanager.EnemysOnMap [i],3f);
			}
		}
		for (int i = 0; i < ShootingDownObjects.Length; i++) {
			Destroy (ShootingDownObjects [i]);
		}
		isPause = true;
	}

	// Handle EndGame features, including victory condition, calculate the reward, and call PostGameController to post network related data.
	private IEnumerator EndGame()
	{
		// Stops the tutorial timer and hides the gameplay HUD before waiting one frame.
		TutorialController.bool_time_to_pass_InGame = false;
		guicontroller.GameInterface.SetActive (false);

		yield return null;

		// Base rewards depend on mode, difficulty and Mission; boss missions read from
		// BossMissionsData instead of MissionData.
		float NormalReward = 0;
		float GoldReward = 0;
		
		if(gamemode == GameModeEnum.KillBoss)
		{
			NormalReward = BossMissionsData.GetNormalCoinsReward(difficulty,Mission);
			GoldReward = BossMissionsData.GetGoldCoinsReward(difficulty,Mission);
		}
		else
		{
			NormalReward = MissionData.GetNormalCoinsReward(difficulty,Mission);
			GoldReward = MissionData.GetGoldCoinsReward(difficulty,Mission);		
		}
			
		// Save gun ammo
		if(playercontroller.PrimaryGun != null)
		{
			// The saved ammo is the reserve plus the loaded clip, so neither is lost between
			// missions.
			GunData.SetGunAmmo(playercontroller.PrimaryGun.ID , playercontroller.PrimaryGun.AmmoTotal+playercontroller.PrimaryGun.Ammo);
			GunData.SetGunOVERHEATED(playercontroller.PrimaryGun.ID , playercontroller.PrimaryGun.OVERHEATED);
		}
		if(playercontroller.SecondaryGun != null)
		{
			GunData.SetGunAmmo(playercontroller.SecondaryGun.ID , playercontroller.SecondaryGun.AmmoTotal+playercontroller.SecondaryGun.Ammo);
			GunData.SetGunOVERHEATED(playercontroller.SecondaryGun.ID , playercontroller.SecondaryGun.OVERHEATED);
		}

		Global.Armor  = (int)playercontroller.ARMOR;
		
		Global.ZombieKilledToday +=EnemyKilled;
		Global.ZombieKilledTotal +=EnemyKilled;

		Global.Headshots += Headshots;
		Global.Hits += Hits;
		Global.Shots += Shots;
		Global.CriticalHits += CriticalHits;

		Global.HealthLeft = (int)playercontroller.HP;

		Global.TotalGameCounter++;
		
		int boost_used = 0;
		for (int i =0; i<5;i++ )
		{
			if (BoostData.GetBoostEquiped(i) != BoostEnum.NOPE && BoostData.GetBoostEquiped(i) != BoostEnum.LOCK)
			{
				boost_used++;
			}
		}

		// HP at or below zero is a loss: both coin rewards become 0 and the loss is posted.
		if(playercontroller.HP <= 0)
		{
			PostGameController.Lose(CriticalHits, Headshots, EnemyKilled);

			Global.MissionDDone ++;

			Global.LastGameStatus = LastGame.LOST;
			Global.LostGameCounterInSesion++;
			NormalReward = NormalReward*0;
			GoldReward = GoldReward*0;
			Lose.Play ();
		}
		else
		{
			Global.MissionDone++;
			// A win waits 1.5 seconds of scaled time before it is graded.
			yield return new WaitForSeconds(1.5f);
			Global.LastGameStatus = LastGame.WIN;
			// Remaining HP grades the win and scales NormalReward: up to 50 gives x1, up to 75
			// gives x1.25, exactly 100 gives x1.75, and above 75 but below 100 gives x1.5. With a
			// base of 100 and HP 60, the reward becomes 125.
			if(playercontroller.HP <= 50)
			{
				Global.MissionCDone++;
				NormalReward = NormalReward*1f;
			}
			else if(playercontroller.HP <= 75)
			{
				Global.MissionBDone++;
				NormalReward = NormalReward*1.25f;
			}
			else if(playercontroller.HP == 100)
			{
				Global.MissionSDone++;
				NormalReward = NormalReward*1.75f;
			}
			else if(playercontroller.HP < 100)
			{
				Global.MissionADone++;
				NormalReward = NormalReward*1.5f;
			}
			PostGameController.Win(dailyReward,difficulty,gamemode, CriticalHits, Headshots, EnemyKilled, Mission, playercontroller.ARMOR, playercontroller.HP, Exp, Missiontxt);
		}

		// The daily bonus applies after grading and also after losses, where it only changes Exp
		// because the coins are already 0. On Day3, a graded 125 becomes 375.
		switch(dailyReward)
		{
			case DailyRewardEnum.Day1:
				NormalReward = NormalReward*2;
				break;
			case DailyRewardEnum.Day2:
				Exp = Exp * 2;
				break;
			case DailyRewardEnum.Day3:
				NormalReward = NormalReward*3;
				break;
			case DailyRewardEnum.Day4:
				Exp = Exp * 3;
				break;
			case DailyRewardEnum.Day5:
				Exp = Exp * 4;
				NormalReward = NormalReward*4;
				break;
		}

		// Rewards are truncated to whole coins when stored and credited, so 187.5 becomes 187.
		FacebookUnity.RewardNormal = (int)NormalReward;
		FacebookUnity.RewardGold = (int)GoldReward;

		VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), (int)NormalReward);
		VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.GoldCoins.ToString(), (int)GoldReward);
		// When gameplayMissionStatus.Activate returns false, EndGame moves straight on to
		// NavToMenu.
		if (!gameplayMissionStatus.Activate()) {
			NavToMenu();
		}
		
		guicontroller.gameObject.SetActive (false);
		yield break;
	}

	private void LoadMission()
	{
		// A MissionToRun of 0 falls back to mission 7.
		if (MissionData.MissionToRun == 0) {
			MissionData.MissionToRun = 7;
		}
		Mission = MissionData.MissionToRun;
		Missiontxt = MissionData.MissionToRuntxt;
		gamemode = MissionData.GameModeToRun;
		difficulty = MissionData.GameDifficultyToRun;

		switch (gamemode) {
		case GameModeEnum.KillMode:
			guicontroller.skull.SetActive(true);
			guicontroller.time.SetActive(false);
			EnemyToKill = MissionData.GetConditionToPassKillMode(difficulty, Mission);
			break;

		case GameModeEnum.SurviveMode:
			guicontroller.skull.SetActive(false);
			guicontroller.time.SetActive(true);
			TimeToSurvive = MissionData.GetConditionToPassSurvive(difficulty, Mission);
			break;

		case GameModeEnum.KillBoss:
			guicontroller.skull.SetActive(true);
			guicontroller.time.SetActive(false);
			int bossId = MissionData.MissionToRun;
			// The boss prefab is chosen by mission parity: odd missions such as 7 use Bosses[1],
			// and even ones use Bosses[0].
			GameObject bossObject = Instantiate(Bosses[bossId % 2], BossSpawnPlaceHolder.transform.position, BossSpawnPlaceHolder.transform.rotation);
			BossToKill = bossObject.GetComponent<BossController>();
			break;
		}
		wavemanager.Mission = Mission;
	}

	//Reload button function.
	public void Reload()
	{
		switch(playercontroller.weaponenum)
		{
		case WeaponEnum.Primary:
			playercontroller.PrimaryGun.ForceReload();
			break;
		case WeaponEnum.Secondary:
			playercontroller.SecondaryGun.ForceReload();
			break;
		}
	}

	//Buy Ammo button function.
	public void BuyAmmo()
	{
		// Ammo can only be bought while time runs, so not while paused or while a hint has stopped
		// time.
		if (Time.timeScale > 0) {
			switch (playercontroller.weaponenum) {
		
			case WeaponEnum.Primary:
				playercontroller.PrimaryGun.BuyAmmo ();
			
				break;
			
			case WeaponEnum.Secondary:
				playercontroller.SecondaryGun.BuyAmmo ();
			
				break;
			}
		}
	}

	// Loading hired mercenary
	private void LoadMercenary()
	{
		// MercenaryHired() is 1-based, with 0 meaning none. A value of 2 spawns Mercerys[1],
		// parents it to the placeholder and links it back to this controller.
		if (MercenaryData.MercenaryHired () != 0) {
			MercenaryHired = Instantiate(Mercerys[MercenaryData.MercenaryHired()-1], MerceneryPlaceHolder.transform.position, MerceneryPlaceHolder.transform.rotation).GetComponent<MercenaryAIController>();
			MercenaryHired.transform.parent = MerceneryPlaceHolder.transform;
			MercenaryHired.gameController = this;
		}
	}

	// Call playercontroller revive function.
	public void ReviveOk()
	{
		// Debits the same 5 gold that Dead requires, grants a grenade, revives the player and
		// restarts time.
		VirtualCurrencyManager.DebitCurrencyBalance (CurrencyEnum.GoldCoins.ToString (), 5);
		playercontroller.FreeGrenade ();
		playercontroller.Revive ();
		Time.timeScale = 1f;
		Revive.SetActive (false);
	}

	public void ReviveCancel()
	{
		Revive.SetActive (false);
		Time.timeScale = 1;
		StopGame ();
		
		StartCoroutine (EndGame ());
	}

	// This function is adding a shootingdown object to ShootingDownObjects array, therefore it can be easily destroyed during EndGame.
	public void AddShootingDownObjects(GameObject go)
	{
		// Only objects carrying an IShootingDown component are stored, each in the first empty
		// slot, and StopGame destroys them all.
		if (go.GetComponent (typeof(IShootingDown)) is IShootingDown) {
			for (int i = 0; i < ShootingDownObjects.Length; i++) {
				if (ShootingDownObjects [i] == null) {
					ShootingDownObjects [i] = go;
					return;
				}
			}
		}
	}

	public void HealMercenary()
	{
		playercontroller.MedkitGO.HealMerc ();
	}

	// Purchase to skip/remove overheat effect for current weapon.
	public int SkipOverheat()
	{
		// Returns the current weapon's overheat price whether or not it was paid. Outside the
		// tutorial the player must hold at least the truncated price in normal coins, or the
		// overheat is kept; in the tutorial the reset is free.
		float price = 0;
		switch (playercontroller.weaponenum) {
		case WeaponEnum.Primary:
			GunData.SetGunOVERHEATED(playercontroller.PrimaryGun.ID , playercontroller.PrimaryGun.OVERHEATED);
			price = GunData.GetGunOVERHEATCost(playercontroller.PrimaryGun.ID, 0);
			
			if(!MenuController.IsTutorial)
			if(VirtualCurrencyManager.GetCurrencyBalance (CurrencyEnum.NormalCoins.ToString ()) < (int)price)
			{
				break;
			}
			DeactivateOverheatHint();
			if (!MenuController.IsTutorial)
			VirtualCurrencyManager.DebitCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), (int)price);
			GunData.SetGunOVERHEATED(playercontroller.PrimaryGun.ID , 0);
			playercontroller.PrimaryGun.UpdateOverHeat();
			break;
		case WeaponEnum.Secondary:
			GunData.SetGunOVERHEATED(playercontroller.SecondaryGun.ID , playercontroller.SecondaryGun.OVERHEATED);
			price = GunData.GetGunOVERHEATCost(playercontroller.SecondaryGun.ID, 0);
			
			if(!MenuController.IsTutorial)
			if(VirtualCurrencyManager.GetCurrencyBalance (CurrencyEnum.NormalCoins.ToString ()) < (int)price)
			{
				break;
			}
			DeactivateOverheatHint();
			if (!MenuController.IsTutorial)
			VirtualCurrencyManager.DebitCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), (int)price);
			GunData.SetGunOVERHEATED(playercontroller.SecondaryGun.ID , 0);
			playercontroller.SecondaryGun.UpdateOverHeat();
			break;
		}
		return (int)price;
	}


	public void PlayLowHpSound()
	{
		if (LowHpSound != null && LowHpSound.Length > 0) {
			// Random.Range with ints excludes the upper bound, so every index it returns is valid.
			int randomIndex = Random.Range(0, LowHpSound.Length);
			LowHpSound[randomIndex].Play();
		}
	}

	void OnApplicationPause (bool pauseStatus)
	{
		// Runs when the application's pause state changes. On returning to the foreground
		// (pauseStatus false) it opens the pause menu, subject to the shop check in PauseButton.
		if (!pauseStatus)
		{		
			PauseButton();		
		}
  	}

	public void ActivateInGameSettings()
	{
		guicontroller.pauseSettingsOff.SetActive(false);
		guicontroller.pauseSettingsOn.SetActive(true);
	}

	public void DeactivateInGameSettings()
	{
		guicontroller.pauseSettingsOff.SetActive(true);
		guicontroller.pauseSettingsOn.SetActive(false);
	}

	public void DeactivateOverheatHint()
	{
		if (OverheatHint.activeSelf) {
			Time.timeScale = 1;
			CanPause = true;
			OverheatHint.SetActive(false);
		}
	}

	public void ActivateOverheatHint()
	{
		if (PlayerPrefs.GetInt("OverheatShowed", 0) == 0)
		{
			// The PlayerPrefs flag makes this hint show only once. While it shows, pausing is
			// blocked and time stops until DeactivateOverheatHint runs.
			CanPause = false;
			PlayerPrefs.SetInt("OverheatShowed", 1);
			PlayerPrefs.Save();
			Time.timeScale = 0;
			OverheatHint.SetActive(true);
		}
	}

	private void NavToMenu()
	{
		// Only when Global.Lvl is above Global.LvlShowPopup does this continue to ContinueLoading.
		if (Global.Lvl <= Global.LvlShowPopup) {
		} else {
			ContinueLoading ();
		}
	}
	
	private void InterstitialDismissed()
	{
		ContinueLoading();
	}

	private void ContinueLoadingAd()
	{
		// Follows the same flow as ContinueLoading.
		if (StandartAppRaterNew.Instance.CanShow("show_apprater_1"))
		{
			StandartAppRaterNew.Instance.Show("show_apprater_1");
			StandartAppRaterNew.OnCloseApprater += ContinueLoadingv2;
		}
		else
		{
			ContinueLoadingv2();
		}
	}

	private void ContinueLoading()
	{
		// If the app rater can show, loading waits for its OnCloseApprater event; otherwise it
		// goes on at once.
		if (StandartAppRaterNew.Instance.CanShow("show_apprater_1"))
		{
			StandartAppRaterNew.Instance.Show("show_apprater_1");
			StandartAppRaterNew.OnCloseApprater += ContinueLoadingv2;
		}
		else
		{
			ContinueLoadingv2();
		}
	}

	private void ContinueLoadingv2()
	{
		SharePopup.EventForShare();
		LoadingAdHack.HideOverlay();
		Global.BackAction = null;
		// isInGame and the back action are cleared before the menu scene loads.
		isInGame = false;
		UnityEngine.SceneManagement.SceneManager.LoadScene("Menu3.0");
	}
}
