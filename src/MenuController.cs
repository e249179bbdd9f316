/*
 * Drives the main menu scene. Start restores menu state (achievement progress, starter gift, the
 * slot "new" icon), then works through a chain of waits and popups: share reward, daily reward,
 * app rater, and finally one level-up reward. Every pane change goes through the SwitchPane
 * coroutine, which sets LockAction while it hides the current IPane and shows the next one; any
 * Show* call made while the lock is set is dropped, not queued. Update keeps the tutorial pages
 * and the Options/Back buttons in step with that state every frame. It also sends Escape to the
 * tutorial exit popup, Global.BackAction or HideCurrent.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using MIVEFEN.Rater.Standard;
using MIVEFEN.Rater.Controller;

public class MenuController : MonoBehaviour
{


	/// <summary>
	/// Assigned in Start before its first yield, so it stays null until this object's Start has
	/// run.
	/// </summary>
	public static MenuController instance;
	public StarterGift starterGift;
	public UpperBarcontroller upperBarcontroller;
	public GameObject MissionPopup;
	public GameObject MissionArmory;
	public GameObject shopController;
	public GameObject DailyTask;
	public GameObject MercenaryController;
	public GameObject WeaponController;
	public GameObject ProfilController;
	public GameObject SlotController;
	public GameObject OptionsController;
	public GameObject dailyRewardController;
	public GameObject GalleryController;
	/// <summary>
	/// Null means no pane is open. This value decides whether Options or Back is visible, and
	/// whether HideCurrent opens the exit popup or returns to the menu.
	/// </summary>
	private GameObject Currentpane;
	public WeaponController weaponController;
	/// <summary>
	/// Set only while SwitchPane is swapping panes. In instant mode that is the 0.1 s wait plus the
	/// Hide/Show calls.
	/// </summary>
	private bool LockAction = false;
	public DailyTaskContoller dailyTaskContoller;
	public GameObject OptionsButton;
	public GameObject BackButton;
	public PopupController popupController;


	/// <summary>
	/// Indexed by LvlShowPopup - 1, clamped to the array. LevelCheckIt is built with the same
	/// length and holds the action passed to the level-up popup for the same index.
	/// </summary>
	public Levels[] levels;
	public Action[] LevelCheckIt;


	// Use this for initialization
	IEnumerator Start()
	{

		GameController.isInGame = false;
		instance = this;
		// Everything below this line runs from the next frame onward.
		yield return null;
		LoadingAdHack.HideOverlay();


		InitAchiv();

		// When KillSwitchManager.starterGift is 2, the panel is not activated here and only Init
		// is called.
		if (!Global.GetStarterPack)
		{
			if (KillSwitchManager.starterGift != 2)
			{
				starterGift.gameObject.SetActive(true);
			}
			else
			{
				starterGift.Init();
			}

		}


		// The icon shows if any of the three keys holds a string other than today's date. Example:
		// Drum1 and Drum2 hold today's date and Drum3 is empty, so the third test matches and the
		// icon is shown.
		if (PlayerPrefs.GetString("Drum1", string.Empty) != DateTime.Now.Date.ToString())
		{
			SlotButton.ShowNewIco = true;
		}
		else if (PlayerPrefs.GetString("Drum2", string.Empty) != DateTime.Now.Date.ToString())
		{
			SlotButton.ShowNewIco = true;
		}
		else if (PlayerPrefs.GetString("Drum3", string.Empty) != DateTime.Now.Date.ToString())
		{
			SlotButton.ShowNewIco = true;
		}
		else
		{
			SlotButton.ShowNewIco = false;
		}

		if (Notifications.instance != null && Notifications.instance.currentNotifId == 2)
		{
			ShowSlotPane();
		}


		// Entry i jumps the weapon screen to weapon i + 2 and flags the weapon button's new icon.
		// Example: LvlShowPopup 3 gives index 2, which calls GoToWeapon(4).
		LevelCheckIt = new Action[levels.Length];
		LevelCheckIt[0] = () =>
		{
			weaponController.GoToWeapon(2);
			ShowWeaponPaneButton.ShowNewIco = true;
		};
		LevelCheckIt[1] = () =>
		{
			weaponController.GoToWeapon(3);
			ShowWeaponPaneButton.ShowNewIco = true;
		};
		LevelCheckIt[2] = () =>
		{
			weaponController.GoToWeapon(4);
			ShowWeaponPaneButton.ShowNewIco = true;
		};
		LevelCheckIt[3] = () =>
		{
			weaponController.GoToWeapon(5);
			ShowWeaponPaneButton.ShowNewIco = true;
		};
		LevelCheckIt[4] = () =>
		{
			weaponController.GoToWeapon(6);
			ShowWeaponPaneButton.ShowNewIco = true;
		};
		LevelCheckIt[5] = () =>
		{
			weaponController.GoToWeapon(7);
			ShowWeaponPaneButton.ShowNewIco = true;
		};
		LevelCheckIt[6] = () =>
		{
			weaponController.GoToWeapon(8);
			ShowWeaponPaneButton.ShowNewIco = true;
		};
		LevelCheckIt[7] = () =>
		{
			weaponController.GoToWeapon(9);
			ShowWeaponPaneButton.ShowNewIco = true;
		};
		LevelCheckIt[8] = () =>
		{
			weaponController.GoToWeapon(10);
			ShowWeaponPaneButton.ShowNewIco = true;
		};
		LevelCheckIt[9] = () =>
		{
			weaponController.GoToWeapon(11);
			ShowWeaponPaneButton.ShowNewIco = true;
		};
		LevelCheckIt[10] = () =>
		{
			weaponController.GoToWeapon(12);
			ShowWeaponPaneButton.ShowNewIco = true;
		};
		LevelCheckIt[11] = () =>
		{
			weaponController.GoToWeapon(13);
			ShowWeaponPaneButton.ShowNewIco = true;
		};
		// Index 13 maps to weapon 14 and index 16 to weapon 15. Indexes 12, 14 and 15 are left
		// unassigned, so those levels pass null as the popup action.
		LevelCheckIt[13] = () =>
		{
			weaponController.GoToWeapon(14);
			ShowWeaponPaneButton.ShowNewIco = true;
		};
		LevelCheckIt[16] = () =>
		{
			weaponController.GoToWeapon(15);
			ShowWeaponPaneButton.ShowNewIco = true;
		};

		// WaitForSeconds uses scaled time, so the 0.5 s wait below would not elapse while
		// timeScale is 0.
		Time.timeScale = 1f;
		upperBarcontroller.UpdateStats();


		// This branch ends the coroutine early. The starter-gift wait, daily reward, raters and
		// level-up popup are all skipped on this load.
		if (FacebookUnity.RunFromFaceBook)
		{
			// Pays 5000 NormalCoins, marks today's daily-task key and refreshes the task list. The
			// callback then clears itself, so it pays out only once.
			SharePopup.OnShareComplete = () =>
			{
				VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), 5000);
				upperBarcontroller.UpdateStats();
				PlayerPrefs.SetInt("DoneTaskForDailyTask" + DateTime.Now.Date.ToString(), 1);
				PlayerPrefs.Save();

				dailyTaskContoller.Init();
				SharePopup.OnShareComplete = null;
			};


			ShowDailyTask();
			// Cleared before PostStory runs, so the next menu load takes the normal path.
			FacebookUnity.RunFromFaceBook = false;

			if (FacebookUnity.PostStory != null)
			{
				FacebookUnity.PostStory();
			}

			yield break;
		}

		// Blocks until the starter gift is closed, then until the mission-complete panel can no
		// longer show.
		while (starterGift.gameObject.activeSelf)
		{
			yield return null;
		}



		while (PostGameController.CanShowMissionCompletePanel())
		{
			yield return null;
		}


		


		if (RunFromLoader)
		{

			RunFromLoader = false;

			// A due daily reward takes precedence over rater 2. GetReward runs right away, while
			// the pane is still in SwitchPane's 0.1 s wait.
			if (DailyRewardController.CanGetDailyReward())
			{
				ShowDailyRewards();
				DailyRewardController.GetReward();
			}
			else if (StandartAppRaterNew.Instance.CanShow("show_apprater_2"))
			{
				StandartAppRaterNew.Instance.Show("show_apprater_2");
			}

		}
		else if (StandartAppRaterNew.Instance.CanShow("show_apprater_2"))
		{
			StandartAppRaterNew.Instance.Show("show_apprater_2");
		}



		upperBarcontroller.UpdateStats();


		// Rater 1 is offered only while RateLaterClicked has not passed maxSkipsToDisable.
		if (Global.RateLaterClicked <= AppRaterController.maxSkipsToDisable && StandartAppRaterNew.Instance.CanShow("show_apprater_1"))
		{
			StandartAppRaterNew.Instance.Show("show_apprater_1");
		}

		yield return new WaitForSeconds(0.5f);



		// After the half-second pause, waits for the tutorial to end and for every rater window to
		// close before the level-up popup.
		while (IsTutorial)
		{
			yield return null;
		}


		while (popupController.AppRater.activeSelf || popupController.AppRaterThanks.activeSelf || popupController.newRater.MainWindow.activeSelf || popupController.newRater.FeedWindow.activeSelf || popupController.newRater.ClaimWindow.activeSelf)
		{
			yield return null;
		}


		// LvlShowPopup trails Lvl and advances by one per menu load, so at most one level-up popup
		// shows per load. Example: Lvl 5 and LvlShowPopup 3 show levels[2] with LevelCheckIt[2],
		// and LvlShowPopup becomes 4.
		if (Global.Lvl > Global.LvlShowPopup && Global.gameCounter >= 2)
		{



			var lvl = Global.LvlShowPopup - 1;
			// Example: LvlShowPopup 0 gives -1, which clamps to 0.
			lvl = Mathf.Clamp(lvl, 0, levels.Length - 1);
			var l = levels[lvl];
		
			popupController.ShowLevelUp(l.Silver, l.Gold, l.BoostSprite, l.FirstSprite, l.SecondSprite, LevelCheckIt[Mathf.Clamp(Global.LvlShowPopup - 1, 0, LevelCheckIt.Length - 1)]);

			// Checks the current Lvl, not the level whose popup is being shown.
			if (Global.Lvl == 5)
			{
				MercenaryButton.ShowNewIco = true;
			}
			if (Global.Lvl == 7)
			{
				MercenaryButton.ShowNewIco = true;
			}
			if (Global.Lvl == 9)
			{
				MercenaryButton.ShowNewIco = true;
			}
			if (Global.Lvl == 12)
			{
				MercenaryButton.ShowNewIco = true;
			}
			if (Global.Lvl == 15)
			{
				MercenaryButton.ShowNewIco = true;
			}

			// Rewards are credited as the popup opens, not when it closes. A boost adds 3 units.
			VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), l.Silver);
			VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.GoldCoins.ToString(), l.Gold);
		
			if (l.boostEnum != BoostEnum.NOPE)
			{
				Global.AddBoostAmount(l.boostEnum, 3);
			}

			Global.LvlShowPopup++;
		}


	}

	/// <summary>
	/// When false, Escape is ignored entirely.
	/// </summary>
	public static bool BackButtonActive = true;


	void Update()
	{
		// Page 14 and above shows no page. Any value past the array length also leaves every page
		// hidden.
		if (!PostGameController.CanShowMissionCompletePanel() && !starterGift.gameObject.activeSelf && IsTutorial && TutorialPage < 14)
		{
			for (int i = 0; i < TutorialPages.Length; i++)
			{
				TutorialPages[i].SetActive(i == TutorialPage);
			}
		}
		else
		{
			for (int i = 0; i < TutorialPages.Length; i++)
			{
				TutorialPages[i].SetActive(false);
			}
		}

		if (Currentpane != null)
		{
			OptionsButton.SetActive(false);
			BackButton.SetActive(true);
		}
		else
		{
			OptionsButton.SetActive(true);
			BackButton.SetActive(false);
		}

		// Escape is ignored while Clicker.lockTime is nonzero, while BackButtonActive is false, or
		// while a NewLoader exists.
		if (Clicker.lockTime == 0f && Input.GetKeyDown(KeyCode.Escape))
		{
			if (!BackButtonActive)
			{
				return;
			}

			if (FindObjectOfType<NewLoader>() != null)
			{
				return;
			}

			if (IsTutorial && !starterGift.gameObject.activeSelf)
			{
				popupController.ShowExitPopup();
			}
			else if (Global.BackAction != null)
			{
				// BackAction is one-shot. A new BackAction assigned inside the callback is wiped
				// by the next line.
				Global.BackAction();
				Global.BackAction = null;
			}
			else
			{
				HideCurrent();
			}
		}


	}



	public void ShowShopGold()
	{
		StartCoroutine(ShowShop(ShopEnum.GOLD, true));
	}

	public void ShowShopSilver()
	{
		StartCoroutine(ShowShop(ShopEnum.SILVER, true));
	}


	/// <summary>
	/// Opens the shop pane, then its shopEnum tab (Show itself opens on PACK or GOLD).
	/// </summary>
	public IEnumerator ShowShop(ShopEnum shopEnum, bool GoToHighPrice = true)
	{
		// Waits for the whole pane switch before changing tabs. While locked, nothing happens.
		if (!LockAction)
		{
			yield return StartCoroutine(SwitchPane(shopController, true));
			ShopController.instance.SwitchMenu(shopEnum);
		}
		yield return null;
	}

	public void ShowShopBank(string msg = "")
	{
		// Msg is stored even when the lock makes the call do nothing else.
		ShopController.Msg = msg;

		if (!LockAction)
		{
			StartCoroutine(SwitchPane(shopController, true));
			// Applied at once, before SwitchPane's 0.1 s wait and the pane's Show.
			ShopController.instance.Shopenum = ShopEnum.GOLD;
			ShopController.instance.ShopUpdate();
		}
	}

	public void ShowDailyRewards()
	{
		if (!LockAction)
		{
			StartCoroutine(SwitchPane(dailyRewardController, true));
		}
	}


	public void ShowMissionPopup()
	{
		if (!LockAction)
		{
			StartCoroutine(SwitchPane(MissionPopup, true));
		}
	}

	public void ShowMissionArmory()
	{
		if (!LockAction)
		{

			// Rater 3 opens instead of the armory, and the armory opens from the close handler.
			// The tutorial page is moved to 13 only on the direct path.
			if (StandartAppRaterNew.Instance.CanShow("show_apprater_3"))
			{
				StandartAppRaterNew.Instance.Show("show_apprater_3");

				StandartAppRaterNew.OnCloseApprater += () =>
				{
					StartCoroutine(SwitchPane(MissionArmory, true));
				};
			}
			else
			{
				if (IsTutorial) TutorialPage = 13;
				StartCoroutine(SwitchPane(MissionArmory, true));
			}



		}
	}

	public void ShowDailyTask()
	{
		if (!LockAction)
		{
			StartCoroutine(SwitchPane(DailyTask, true));
		}
	}

	public void ShowMercenaryPane()
	{
		if (!LockAction)
		{

			StartCoroutine(SwitchPane(MercenaryController, true));
		}
	}

	public void ShowWeaponPane()
	{
		if (!LockAction)
		{

			StartCoroutine(SwitchPane(WeaponController, true));
		}
	}

	public void ShowGalleryPane()
	{
		if (!LockAction)
		{

			StartCoroutine(SwitchPane(GalleryController, true));
		}
	}

	public void ShowProfilPane()
	{
		if (!LockAction)
		{
			StartCoroutine(SwitchPane(ProfilController, true));
		}
	}

	public void ShowSlotPane()
	{
		if (!LockAction)
		{
			StartCoroutine(SwitchPane(SlotController, true));
		}
	}

	public void ShowOptionsPane()
	{
		if (!LockAction)
		{
			StartCoroutine(SwitchPane(OptionsController, true));
		}

	}

	public void HideCurrent()
	{
		// With no open pane, Back means leaving, so the exit popup is shown. Otherwise the switch
		// targets null, which returns to the bare menu.
		if (Currentpane == null)
		{
			popupController.ShowExitPopup();
		}
		else
		{
			if (!LockAction)
			{
				StartCoroutine(SwitchPane(null, true));
			}
		}


	}


	public int GetBoostCount(BoostEnum boost)
	{
		// Requires a MissionArmory component on the MissionArmory object.
		return MissionArmory.GetComponent<MissionArmory>().GetBoost(boost).GetCount();
	}



	/// <summary>
	/// GunSelect is deactivated even when pane is already current and nothing else happens. Every
	/// call in this class passes true. Instant mode waits 0.1 s and ignores the durations returned
	/// by Hide/Show. The other mode waits those durations and offers rater 2 on returning to the
	/// menu.
	/// </summary>
	IEnumerator SwitchPane(GameObject pane, bool switchInstant = true)
	{

		GunSelect.Deactivate();

		if (switchInstant)
		{
			if (Currentpane != pane)
			{
				LockAction = true;

				yield return new WaitForSeconds(0.1f);

				if (Currentpane != null)
				{
					((IPane)Currentpane.transform.GetComponent(typeof(IPane))).Hide();
				}

				Currentpane = pane;

				if (Currentpane != null)
				{
					((IPane)Currentpane.transform.GetComponent(typeof(IPane))).Show();
				}
				LockAction = false;
			}
		}
		else
		{
			if (Currentpane != pane)
			{
				LockAction = true;

				if (Currentpane != null)
				{
					yield return new WaitForSeconds(((IPane)Currentpane.transform.GetComponent(typeof(IPane))).Hide());
				}

				Currentpane = pane;

				if (Currentpane != null)
				{
					yield return new WaitForSeconds(((IPane)Currentpane.transform.GetComponent(typeof(IPane))).Show());
				}
				else
				{
					if (StandartAppRaterNew.Instance.CanShow("show_apprater_2"))
					{
						StandartAppRaterNew.Instance.Show("show_apprater_2");
					}
				}
				LockAction = false;
			}
		}
		yield return null;


	}



	/// <summary>
	/// Progress is count * 100 / threshold, using integer division and no clamp. Example:
	/// ZombieKilledTotal 120 gives 240 for id 17 and 60 for id 18. Lvl 3 gives 300 for id 30.
	/// </summary>
	private void InitAchiv()
	{


		AchievementData.SetAchievementCompleteProgress(16, Global.ZombieKilledTotal * 100);
		AchievementData.SetAchievementCompleteProgress(17, Global.ZombieKilledTotal * 100 / 50);
		AchievementData.SetAchievementCompleteProgress(18, Global.ZombieKilledTotal * 100 / 200);
		AchievementData.SetAchievementCompleteProgress(19, Global.ZombieKilledTotal * 100 / 500);
		AchievementData.SetAchievementCompleteProgress(20, Global.ZombieKilledTotal * 100 / 2000);
		AchievementData.SetAchievementCompleteProgress(21, Global.ZombieKilledTotal * 100 / 5000);

		AchievementData.SetAchievementCompleteProgress(22, Global.BossKilled * 100);
		AchievementData.SetAchievementCompleteProgress(23, Global.BossKilled * 100 / 5);
		AchievementData.SetAchievementCompleteProgress(24, Global.BossKilled * 100 / 20);
		AchievementData.SetAchievementCompleteProgress(25, Global.BossKilled * 100 / 50);

		AchievementData.SetAchievementCompleteProgress(26, Global.Lvl * 100 / 4);
		AchievementData.SetAchievementCompleteProgress(27, Global.Lvl * 100 / 6);
		AchievementData.SetAchievementCompleteProgress(28, Global.Lvl * 100 / 3);
		AchievementData.SetAchievementCompleteProgress(29, Global.Lvl * 100 / 7);
		AchievementData.SetAchievementCompleteProgress(30, Global.Lvl * 100 / 1);
	}

	public static int TutorialPage
	{
		// EventStep fires only on a real change and runs before the value is stored.
		set
		{
			if (tutorialPage != value)
			{
				TutorialController.EventStep(value);
			}

			tutorialPage = value;
		}
		get
		{
			return tutorialPage;
		}
	}


	public static bool CanPlayMission = true;

	public static bool RunFromLoader;
	/// <summary>
	/// Starts at 14, the value at which Update shows no tutorial page.
	/// </summary>
	public static int tutorialPage = 14;
	public static bool IsTutorial;
	public GameObject[] TutorialPages;

}
