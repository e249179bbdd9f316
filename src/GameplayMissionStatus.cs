/*
 * Runs the end-of-mission results panel. Init starts from Awake, or from Activate inside a
 * mission, and picks Win or Lose from PostGameController.gameWon. Half a second later it calls
 * StartShow, which fills the coin texts and starts a chain of coroutines: ExpBarUpdate, then the
 * stat counters and HPBarUpdate, then AddReward. The static CanExitToMenu flag is cleared when the
 * panel opens and set once the exp animation ends, and Clicked only navigates while it is set.
 * Close, NavToMenu and the app rater's close event all lead to ContinueLoadingv2, which loads the
 * menu scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class GameplayMissionStatus : MonoBehaviour, IClickable {
	public GameObject Window;
	public GameObject WatchVideoButton;
	public TextMesh Kills;
	public TextMesh Headshots;
	public TextMesh CriticalHits;
	public TextMesh RewardSilverCoins;
	public TextMesh RewardGoldCoins;
	public TextMesh TextCompleted;
	public UiFill LvlBar;
	public TextMesh Lv;
	public TextMesh Exp;
	public GameObject REWARD;

	public GameObject Rank2;
	public GameObject Rank3;
	public GameObject Rank4;
	public GameObject Rank5;

	public GameObject Rank2ShineMaterial;
	public GameObject Rank3ShineMaterial;
	public GameObject Rank4ShineMaterial;
	public GameObject Rank5ShineMaterial;
	public GameObject Rank51ShineMaterial;

	public ShareButton shareButton;

	/// <summary>
	/// Set by WatchVideo, so VideoWatched can tell a reward it asked for from a finished event that
	/// arrived without it.
	/// </summary>
	private bool watched = false;

	/// <summary>
	/// True only when opened through Activate; it decides whether Win changes counters, whether
	/// ExpBarUpdate adds exp and whether Close loads the menu.
	/// </summary>
	private bool inGame = false;

	/// <summary>
	/// Static, so it is shared by every instance; StartShow clears it and the end of ExpBarUpdate
	/// sets it.
	/// </summary>
	public static bool CanExitToMenu;


	//values

	private float HPLeft;
	private float ArmorLeft;

	/// <summary>
	/// Starts at 1 and only rises as HPBarUpdate reaches thresholds; AddReward reads it.
	/// </summary>
	private int RankNo = 1;
	/// <summary>
	/// Counts frames of HPBarUpdate, one per point of HP.
	/// </summary>
	private int HpSaved = 0; 
	private int ArmorSaved = 0;

	public GameObject TermsOfService;

	void Awake() 
	{
		// In the mission Activate wakes this object and starts Init itself.
		if(!inGame)
			StartCoroutine("Init");
	}

	public bool Activate()
	{
		// Set before SetActive, because activating the object can run Awake at once, and Awake
		// must see true to skip its own Init.
		inGame = true;

		gameObject.SetActive(true);

		StartCoroutine("Init");

		return true;
	}

	public IEnumerator Init()
	{
		// The bar is prepared before Win or Lose runs and before any fill is set.
		LvlBar.Init();

		if(PostGameController.gameWon==1)
		{
			Win();
		}
		else if(PostGameController.gameWon==0)
		{
			Lose();
		}
		yield return new WaitForSeconds(0.5f);

		// The panel, its animation and the back action appear half a second after Win or Lose.
		if(PostGameController.CanShowMissionCompletePanel())
		{
			// Clearing first makes Close the only back handler, rather than adding it to earlier
			// ones.
			Global.BackAction = null;
			Global.BackAction += () => {
				Close();
			};

			StartShow();
			Window.SetActive(true);
		}
	}

	public void StartShow()
	{
		FacebookUnity.CriticalHits = PostGameController.CriticalHits;
		FacebookUnity.Headshods = PostGameController.Headshots;
		FacebookUnity.Kills = PostGameController.EnemyKilled;

		FacebookUnity.BossMission = PostGameController.gamemode == GameModeEnum.KillBoss;

		float multiRew;

		if(GameController.instance.gamemode == GameModeEnum.KillBoss)
		{
			multiRew = BossMissionsData.GetNormalCoinsReward(PostGameController.difficulty,PostGameController.Mission);
		}
		else
		{
			multiRew =  MissionData.GetNormalCoinsReward(PostGameController.difficulty,PostGameController.Mission);
		}

		// Same daily multipliers as AddReward: a base of 100 becomes 200 on Day1, 300 on Day3 and
		// 400 on Day5, and stays 100 on other days.
		switch (PostGameController.dailyReward) {

		case DailyRewardEnum.Day1:
			multiRew *= 2f;
			break;
		case DailyRewardEnum.Day3:
			multiRew *= 3f;
			break;
		case DailyRewardEnum.Day5:
			multiRew *= 4f;
			break;
		}
		// The texts show FacebookUnity's reward values.
		RewardSilverCoins.text = FacebookUnity.RewardNormal.ToString ();
		RewardGoldCoins.text = FacebookUnity.RewardGold.ToString ();

		CanExitToMenu = false;

		StartAnim();

		// The "dralavan" flag limits this to one showing per install, and it is only set when the
		// panel actually opens.
		if (PlayerPrefs.GetInt ("dralavan", 0) == 0) {
			if (KillSwitchManager.privacyPolicy == 0 || KillSwitchManager.privacyPolicy == 2) {
				TermsOfService.SetActive (true);
				PlayerPrefs.SetInt ("dralavan", 1);
				PlayerPrefs.Save ();
			}
		}
	}

	private void CanExit()
	{
		CanExitToMenu = true;
	}

	public void Lose()
	{
		// Copies the stats for FacebookUnity, as StartShow does, and hides sharing because a lost
		// mission has no share button.
		FacebookUnity.CriticalHits = PostGameController.CriticalHits;
		FacebookUnity.Headshods = PostGameController.Headshots;
		FacebookUnity.Kills = PostGameController.EnemyKilled;

		TextCompleted.text = "关卡失败";
		shareButton.gameObject.SetActive (false);
	}

	public void Win()
	{
		// Stored once; later wins find it already set.
		if (PlayerPrefs.GetInt ("firstPostScreen", 0) == 0) {
			PlayerPrefs.SetInt ("firstPostScreen", 1);
			PlayerPrefs.Save ();


		}

		TextCompleted.text = "关卡完成";
		// Sharing is only enabled with a network connection, but Share is set on every win.
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			SharePopup.canShare = true;
		}

		SharePopup.Share = true;

		// MissionToBoss counts down to zero and never goes below it. The counters change in the
		// mission only, not when the menu shows the results again.
		if (inGame && Global.MissionToBoss > 0) {
			Global.MissionToBoss--;
		}

		if (inGame && MissionData.GameModeToRun == GameModeEnum.KillBoss) {
			Global.BossKilled++;
		}
			
		REWARD.SetActive(true);
	}

	/// <summary>
	/// Returns 0 in every case; it only navigates after the exp animation has set CanExitToMenu.
	/// </summary>
	public float Clicked()
	{
		if(CanExitToMenu)
		{
			NavToMenu();
		}
		return 0f;
	}

	public void Close()
	{
		LoadingAdHack.ShowOverlay();
		PostGameController.Close ();

		Window.SetActive (false);
		// The rater is offered when CanShow allows its key.
		if (KillSwitchManager.freeWeapon &&MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>.Instance.CanShow("show_apprater_1")) {
			MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>.Instance.Show("show_apprater_1");
		} else if (!KillSwitchManager.freeWeapon && MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>.Instance.CanShow("show_apprater_1")) {
			MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>.Instance.Show("show_apprater_1");
		}

		// Outside a mission Close only hides the window; in a mission it loads the menu at once,
		// with no interstitial.
		if (inGame) {
			if (KillSwitchManager.tutorial == false) {
				PlayerPrefs.SetInt ("TutorialDone", 1);
				PlayerPrefs.Save ();
				MenuController.IsTutorial = false;
			}
			ContinueLoadingv2 ();
		} 
	}

	public void WatchVideo()
	{
		watched = true;
		AddLiseners();
		Ads.ShowRewardedVideo();
	}

	public void VideoWatched()
	{
		if(watched)
		{
			// The amounts credited are the ones before doubling: with RewardNormal 50, 50 coins
			// are added and the text then shows 100.
			VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.NormalCoins.ToString(),FacebookUnity.RewardNormal);
			VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.GoldCoins.ToString(),FacebookUnity.RewardGold);

			FacebookUnity.RewardGold*=2;
			FacebookUnity.RewardNormal*=2;

			RewardSilverCoins.text = FacebookUnity.RewardNormal.ToString();
			RewardGoldCoins.text = FacebookUnity.RewardGold.ToString();
			WatchVideoButton.SetActive(false);

			UpperBarcontroller.UpdateUpperBarStats();
			// Listeners are removed on success and on failure, so a later video does not trigger
			// this panel again.
			RemoveLiseners();
		}
		else
		{
			VideoFail();
		}
	}
	public void VideoFail()
	{
		PopupController.instance.ShowInfoPopup("Video not watched",null);
		RemoveLiseners();
	}

	void AddLiseners()
	{
		// Subscribed only while a video is pending; RemoveLiseners undoes both.
		Ads.RewardedVideoFinished += VideoWatched;
		Ads.RewardedVideoFailed += VideoFail;
	}

	void RemoveLiseners()
	{
		Ads.RewardedVideoFinished -= VideoWatched;
		Ads.RewardedVideoFailed -= VideoFail;
	}

	void NavToMenu()
	{
		// Players at or below LvlShowPopup see an interstitial first; the scene load then waits
		// for its dismissal callback.
		if(Global.Lvl <= Global.LvlShowPopup)
		{
			Ads.ShowInterstitial(InterstitialDismissed);
		}
		else
		{
			ContinueLoading ();
		}
	}

	void InterstitialDismissed()
	{
		ContinueLoading();
	}


	void ContinueLoadingAd(){
		if (MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>.Instance.CanShow("show_apprater_1")) {
			MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>.Instance.Show("show_apprater_1");
			StandartAppRaterNew.OnCloseApprater += ContinueLoadingv2;
		} else {
			ContinueLoadingv2 ();


		}
	}

	void ContinueLoading()
	{
		// When the rater shows, the scene load is deferred to its close event instead of running
		// now.
		if (MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>.Instance.CanShow("show_apprater_1")) {
			MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>.Instance.Show("show_apprater_1");
			StandartAppRaterNew.OnCloseApprater += ContinueLoadingv2;
		} else {
			ContinueLoadingv2 ();
	

		}
	}

	void ContinueLoadingv2(){
		SharePopup.EventForShare();
		// Cleared so the back handler that calls Close no longer fires once the menu loads.
		Global.BackAction = null;

		GameController.isInGame = false;

		SceneManager.LoadScene("Menu3.0");
	}

	void StartAnim()
	{
		this.StartCoroutine(ExpBarUpdate);
	}
	/// <summary>
	/// Fields rather than locals, so the counters keep their value between the frames of their
	/// coroutines.
	/// </summary>
	int kills = 0;
	int headShots = 0;
	int critHits = 0;

	IEnumerator KillsScoreUpdate()
	{
		// increment score

		while (kills <= PostGameController.EnemyKilled) 
		{
			Kills.text = kills.ToString();
			kills++;
			yield return new WaitForSeconds(2f/PostGameController.EnemyKilled);
		}
		Kills.text = PostGameController.EnemyKilled.ToString();


	}

	IEnumerator HeadshotsScoreUpdate()
	{
		// increment score

		while (headShots < PostGameController.Headshots) 
		{
			Headshots.text = headShots.ToString();

			// Steps of 2 are taken only while the gap is above 5, so the count cannot pass the
			// target: 9 shows 0, 2, 4, 5, 6, 7, 8, then 9.
			if (PostGameController.Headshots - headShots > 5) {
				headShots += 2;
			} else {
				headShots++;
			}

			yield return new WaitForSeconds(2f/PostGameController.Headshots);
		}
		Headshots.text = PostGameController.Headshots.ToString();
	

	}

	IEnumerator CriticalHitsScoreUpdate()
	{
		// increment score

		while (critHits < PostGameController.CriticalHits) 
		{
			CriticalHits.text = critHits.ToString();
			critHits++;
			yield return new WaitForSeconds(2f/PostGameController.CriticalHits);
		}
		CriticalHits.text = PostGameController.CriticalHits.ToString();
	

	}
	IEnumerator ExpBarUpdate()
	{
		// The target is fixed before the loop, so Global.Exp grows by exactly
		// PostGameController.Exp, one frame per step, in the mission; the menu's showing again
		// adds nothing. It is the same shape as the headshot stepping.
		int targetExp = Global.Exp + (inGame ? PostGameController.Exp : 0);
		while (Global.Exp < targetExp) 
		{
			if (targetExp - Global.Exp > 5) {
				Global.Exp += 2;
			} else {
				Global.Exp++;
			}
			yield return null;
		}
		Lv.text = "等级 "+Global.Lvl;
		// Fill is (ExpForNextLv − (ExpToLvlUp − Exp)) / ExpForNextLv: with 200, 500 and 400 this
		// is (200 − 100) / 200 = 0.5, and the text reads 100/200.
		LvlBar.FillPercent((float)((float)Global.ExpForNextLv()-(float)(Global.ExpToLvlUp-Global.Exp))/(float)Global.ExpForNextLv());
		Exp.text=(Global.ExpForNextLv()-(Global.ExpToLvlUp-Global.Exp)).ToString()+"/"+Global.ExpForNextLv().ToString();

		// The counters and the HP bar start together, and CanExit runs without waiting for any of
		// them.
		this.StartCoroutine (KillsScoreUpdate);

		this.StartCoroutine (HeadshotsScoreUpdate);


		this.StartCoroutine (CriticalHitsScoreUpdate);


		this.StartCoroutine (HPBarUpdate);
		CanExit();
	}

	IEnumerator HPBarUpdate()
	{
		HPLeft = PostGameController.HP;
		// Each frame takes one point, so HP 80 passes rank 2 at the first frame, 3 at 50 and 4 at
		// 75, then stops with RankNo 4.
		while(HPLeft > 0)
		{
			Vector3 scale = new Vector3 (0.8f, 0.8f, 0.8f);

			HPLeft--;
			HpSaved++;


			// The activeSelf checks keep each rank's tween to its first crossing and skip ranks
			// already active.
			if (HpSaved >= 1 && !Rank2.activeSelf) {
				FacebookUnity.MissionRank = 2;
				RankNo = 2;
				iTween.FadeTo(Rank2ShineMaterial, iTween.Hash("alpha", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
				iTween.ScaleTo (Rank2, iTween.Hash ("scale", scale, "time", 0.3f, "easetype", iTween.EaseType.easeOutCubic));
				iTween.FadeTo (Rank2, iTween.Hash ("alpha", 1f, "time", 0.3f, "easetype", iTween.EaseType.easeOutCubic));
				Rank2.SetActive (true);
		
			}

			if (HpSaved >= 50 && !Rank3.activeSelf) {
				FacebookUnity.MissionRank = 3;
				RankNo = 3;
				Rank3.SetActive(true);
				iTween.FadeTo(Rank3ShineMaterial, iTween.Hash("alpha", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
				iTween.ScaleTo (Rank3, iTween.Hash ("scale", scale, "time", 0.3f, "easetype", iTween.EaseType.easeOutCubic));
				iTween.FadeTo (Rank3, iTween.Hash ("alpha", 1f, "time", 0.3f, "easetype", iTween.EaseType.easeOutCubic));

			}

			if (HpSaved >= 75  && !Rank4.activeSelf) {
				FacebookUnity.MissionRank = 4;
				RankNo = 4;
				Rank4.SetActive(true);
				iTween.FadeTo(Rank4ShineMaterial, iTween.Hash("alpha", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
				iTween.ScaleTo (Rank4, iTween.Hash ("scale", scale, "time", 0.3f, "easetype", iTween.EaseType.easeOutCubic));
				iTween.FadeTo (Rank4, iTween.Hash ("alpha", 1f, "time", 0.3f, "easetype", iTween.EaseType.easeOutCubic));

			}

	
			// Needs exactly 100; since HpSaved rises by one per frame, any HP of 100 or more
			// reaches it.
			if (HpSaved == 100 && !Rank5.activeSelf) {
				FacebookUnity.MissionRank = 5;
				RankNo = 5;
				Rank5.SetActive(true);
				iTween.FadeTo(Rank5ShineMaterial, iTween.Hash("alpha", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
				iTween.FadeTo(Rank51ShineMaterial, iTween.Hash("alpha", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
				iTween.ScaleTo (Rank5, iTween.Hash ("scale", scale, "time", 0.3f, "easetype", iTween.EaseType.easeOutCubic));
				iTween.FadeTo (Rank5, iTween.Hash ("alpha", 1f, "time", 0.3f, "easetype", iTween.EaseType.easeOutCubic));

			}

			yield return null;
		}

		// Published only after the loop, so it carries the full count.
		FacebookUnity.HpSaved = HpSaved;

		this.StartCoroutine (AddReward);

	}

	IEnumerator ArmorUpdate()
	{
		// Raises the rank straight to 5 when any armor is left.
		if (PostGameController.ARMOR > 0) {
			FacebookUnity.MissionRank = 5;
			RankNo = 5;
			Rank5.SetActive (true);
			iTween.FadeTo (Rank5ShineMaterial, iTween.Hash ("alpha", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
			iTween.FadeTo (Rank51ShineMaterial, iTween.Hash ("alpha", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.5f);
		}
	}

	IEnumerator AddReward()
	{
		yield return null;
		int NormalReward = MissionData.GetNormalCoinsReward (PostGameController.difficulty,PostGameController.Mission);
		int VideoReward=0;
		// The rank bonus is a share of the multiplied reward, truncated by the int cast: a
		// NormalReward of 130 at rank 3 gives 32, and ranks 1 and 2 give 0.
		switch (PostGameController.dailyReward) {
		case DailyRewardEnum.Day1:
			NormalReward *= 2;
			break;
		case DailyRewardEnum.Day3:
			NormalReward *= 3;
			break;
		case DailyRewardEnum.Day5:
			NormalReward *= 4;
			break;
		}
		switch(RankNo)
		{
		case 3:
			VideoReward=(int)(NormalReward*0.25f);
			break;
		case 4:
			VideoReward=(int)(NormalReward*0.5f);
			break;
		case 5:
			VideoReward=(int)(NormalReward*0.75f);
			break;
		}
			
	}
}
