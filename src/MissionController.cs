/*
 * Builds the mission map when the scene starts. It adds a boss marker when Global.MissionToBoss is
 * 0 or less, then one marker for each of the Global.MissionsOnMap lowest-numbered unfinished
 * missions. Markers take their saved placeholder index or a random free one. A placeholder is
 * claimed by setting its array entry to null, so two markers never share one. Afterwards the first
 * marker is chosen as the mission to run and shown in the popup. Each frame, Update lights the
 * pins whose Nr matches MissionData.MissionToRun, and the InitMissionPopup overloads build the
 * goal text and rewards for the popup.
 */
using UnityEngine;

public class MissionController : MonoBehaviour {

	
	public MenuController menucontroller;
	public MissionPopup missionpopup;
	
	public GameObject[] PlaceHoldersForMissions;
	public GameObject MissionOnMapv2Prefab;
	public GameObject BossOnMapPrefab;
	public MissionOnMapv2[] missionOnMapv2;
	public MissionOnMapv2 BossOnMap;
	
	public static MissionController instance;
	public string MissionToLoadForce;

	private static int missionrungui = 1;
	private static GameModeEnum missionGameMode = GameModeEnum.KillMode;
	private static GameDifficultyEnum missionDifficulty = GameDifficultyEnum.Medium;
	
	// Use this for initialization
	void Start ()
	{
		// Clears MissionToLoadForce each time the scene starts.
		MissionToLoadForce = string.Empty;
		instance = this;
		// Before any marker is placed, placeholder index 3 is saved for mission 2 when mission 1
		// is done, and for mission 1 otherwise. That mission then lands on placeholder 3 whenever
		// it is on the map.
		if (MissionData.MissionDone (1)) {
			MissionData.SetMissionPlaceHolder (2, 3);
		} else {
			MissionData.SetMissionPlaceHolder (1, 3);
		}
		
		InitMissions ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		ActivatePinLight ();
	}

	/// <summary>
	/// Does nothing while no controller exists. Because missions above 90 share Nr 90, several pins
	/// can light at once.
	/// </summary>
	public static void ActivatePinLight ()
	{
		if (instance != null) {
			foreach (MissionOnMapv2 item in instance.missionOnMapv2) 
			{
				if (MissionData.MissionToRun == item.Nr) {
					item.PinLight.SetActive (true);
				} else {
					item.PinLight.SetActive (false);
				}
			}
			if (instance.BossOnMap != null) {
				if (instance.BossOnMap.Nr == MissionData.MissionToRun) {
					instance.BossOnMap.PinLight.SetActive (true);
				} else {
					instance.BossOnMap.PinLight.SetActive (false);	
				}
			}
		}
	}

	private void InitMissions ()
	{
		if (Global.MissionToBoss <= 0) {
			// The boss marker is created at the origin under this object; its number comes from
			// GetBossMission, and it is always a Hard KillBoss mission.
			var boss = Instantiate (BossOnMapPrefab);
			boss.transform.parent = gameObject.transform;
			boss.transform.position = Vector3.zero;
			BossOnMap = boss.GetComponent<MissionOnMapv2> ();
			BossOnMap.Nr = MissionData.GetBossMission ();
			BossOnMap.NrTxt = BossOnMap.Nr;
			BossOnMap.GameMode = GameModeEnum.KillBoss;
			BossOnMap.Difficulty = GameDifficultyEnum.Hard;
			BossOnMap.missionontroller = this;
			BossOnMap.menucontroller = menucontroller;
			BossOnMap.Init ();
		}

		missionOnMapv2 = new MissionOnMapv2[Global.MissionsOnMap];
		
		// i counts the markers created and j walks mission numbers from 1, skipping missions that
		// are done. For example, with 3 markers and missions 1 and 3 done, the markers get NrTxt
		// 2, 4 and 5.
		for (int i = 0, j = 1; i < missionOnMapv2.Length; j++) {
			if (!MissionData.MissionDone (j)) {
				GameObject gb = Instantiate (MissionOnMapv2Prefab);
				gb.transform.parent = gameObject.transform;
				gb.transform.position = Vector3.zero;
				missionOnMapv2 [i] = gb.GetComponent<MissionOnMapv2> ();
				missionOnMapv2 [i].NrTxt = j;
				// NrTxt keeps the real mission number for display and saved placement, while Nr is
				// capped at 90 for data lookups.
				if (j > 90) {
					missionOnMapv2 [i].Nr = 90;
				} else {
					missionOnMapv2 [i].Nr = j;
				}
				missionOnMapv2 [i].missionontroller = this;
				missionOnMapv2 [i].menucontroller = menucontroller;
				missionOnMapv2 [i].Init ();
				i++;
			}
		}
		
		for (int i = 0; i < missionOnMapv2.Length; i++) {
			// Missions with a saved placeholder index other than -1 and 5 go back to that spot,
			// using NrTxt as the key.
			if (MissionData.GetMissionPlaceHolder (missionOnMapv2 [i].NrTxt) != -1 && MissionData.GetMissionPlaceHolder (missionOnMapv2 [i].NrTxt) != 5) {
				missionOnMapv2 [i].transform.position = PlaceHoldersForMissions [MissionData.GetMissionPlaceHolder (missionOnMapv2 [i].NrTxt)].transform.position;
				PlaceHoldersForMissions [MissionData.GetMissionPlaceHolder (missionOnMapv2 [i].NrTxt)] = null;
			}
		}
		
		for (int i = 0; i < missionOnMapv2.Length; i++) {
			// A marker still at the origin was not placed, so it gets a random free placeholder.
			if (missionOnMapv2 [i].transform.position == Vector3.zero) {
				SetPlaceHolderForMission (missionOnMapv2 [i]);
			}
		}
		if (BossOnMap != null) {
			// The boss takes its saved spot only if no mission claimed that placeholder first;
			// otherwise it falls through to a random one below.
			if (BossMissionsData.GetBossMissionPlaceHolder (BossOnMap.Nr) != -1 && BossMissionsData.GetBossMissionPlaceHolder (BossOnMap.Nr) != 5 && PlaceHoldersForMissions [BossMissionsData.GetBossMissionPlaceHolder (BossOnMap.Nr)] != null) {
				BossOnMap.transform.position = PlaceHoldersForMissions [BossMissionsData.GetBossMissionPlaceHolder (BossOnMap.Nr)].transform.position;
				PlaceHoldersForMissions [BossMissionsData.GetBossMissionPlaceHolder (BossOnMap.Nr)] = null;
			}
		}
		if (BossOnMap != null) {
			if (BossOnMap.transform.position == Vector3.zero) {
				SetPlaceHolderForBossMission (BossOnMap);
			}
		}
		
		// Uses marker 0, so Global.MissionsOnMap must be at least 1.
		MissionData.StartMission (missionOnMapv2 [0].Nr, missionOnMapv2 [0].NrTxt, missionOnMapv2 [0].Difficulty, missionOnMapv2 [0].GameMode);
		string conditionString = string.Empty;
		switch (missionOnMapv2 [0].GameMode) {
		case GameModeEnum.KillMode:
			conditionString = "目标: " + MissionData.GetConditionToPassKillMode (missionOnMapv2 [0].Difficulty, missionOnMapv2 [0].Nr) + " 击杀.";
			break;
		case GameModeEnum.SurviveMode:
			conditionString = "目标:生存 " + MissionData.GetConditionToPassSurvive (missionOnMapv2 [0].Difficulty, missionOnMapv2 [0].Nr) + " 秒.";
			break;
		case GameModeEnum.KillBoss:
			conditionString = "目标:干掉首领。";
			break;
		}
		missionpopup.SetInfo (missionOnMapv2 [0].MissionName, missionOnMapv2 [0].Desc, conditionString, missionOnMapv2 [0].RewardsNormalCoinss, missionOnMapv2 [0].RewardsGoldCoins, missionOnMapv2 [0].Difficulty, missionOnMapv2 [0].Nr, missionOnMapv2 [0].NrTxt);
		
	}
	
	public void SetPlaceHolderForMission (MissionOnMapv2 mision)
	{
		// Picks random indices and retries until a free placeholder turns up, then saves it under
		// NrTxt. At least one placeholder must still be free, or the retries never end.
		int nr = Random.Range (0, PlaceHoldersForMissions.Length);
		if (PlaceHoldersForMissions [nr] != null) {
			MissionData.SetMissionPlaceHolder (mision.NrTxt, nr);
			mision.transform.position = PlaceHoldersForMissions [nr].transform.position;
			PlaceHoldersForMissions [nr] = null;
		} else {
			SetPlaceHolderForMission (mision);
		}
	}
	
	public void SetPlaceHolderForBossMission (MissionOnMapv2 mision)
	{
		// Same retry scheme, but the choice is saved in BossMissionsData under Nr.
		int nr = Random.Range (0, PlaceHoldersForMissions.Length);
		if (PlaceHoldersForMissions [nr] != null) {
			BossMissionsData.SetBossMissionPlaceHolder (mision.Nr, nr);
			mision.transform.position = PlaceHoldersForMissions [nr].transform.position;
			PlaceHoldersForMissions [nr] = null;
		} else {
			SetPlaceHolderForBossMission (mision);
		}
	}
	
	public GameObject GetFreeMissionHolder ()
	{
		// Claims a random free placeholder and returns it without saving the choice; it needs a
		// free entry in the same way.
		int nr = Random.Range (0, PlaceHoldersForMissions.Length);
		if (PlaceHoldersForMissions [nr] != null) {
			GameObject gb = PlaceHoldersForMissions [nr];
			PlaceHoldersForMissions [nr] = null;
			return gb;
		} else {
			return GetFreeMissionHolder ();
		}
	}
	
	public void InitMissionPopup (MissionOnMapv2 misssion)
	{
		string conditionString = string.Empty;
		// The goal text uses the marker's Nr, capped at 90, while the rewards come from the
		// marker's own fields.
		switch (misssion.GameMode) {
		case GameModeEnum.KillMode:
			conditionString = "目标: " + MissionData.GetConditionToPassKillMode (misssion.Difficulty, misssion.Nr) + " 击杀.";
			break;
		case GameModeEnum.SurviveMode:
			conditionString = "目标:生存 " + MissionData.GetConditionToPassSurvive (misssion.Difficulty, misssion.Nr) + " 秒.";
			break;
		case GameModeEnum.KillBoss:
			conditionString = "目标:干掉首领。";
			break;
		}
		missionpopup.SetInfo (misssion.MissionName, misssion.Desc, conditionString, misssion.RewardsNormalCoinss, misssion.RewardsGoldCoins, misssion.Difficulty, misssion.Nr, misssion.NrTxt);
	}
	
	public void InitMissionPopup (int Nr, GameModeEnum GameMode, GameDifficultyEnum Difficulty)
	{
		string conditionString = string.Empty;
		switch (GameMode) {
		case GameModeEnum.KillMode:
			conditionString = "目标: " + MissionData.GetConditionToPassKillMode (Difficulty, Nr) + " 击杀.";
			break;
		case GameModeEnum.SurviveMode:
			conditionString = "目标: 生存 " + MissionData.GetConditionToPassSurvive (Difficulty, Nr) + " 秒.";
			break;
		case GameModeEnum.KillBoss:
			conditionString = "目标:干掉首领。";
			break;
		}
		
		int rewardsNormalCoinss;
		int rewardsGoldCoins;
		// Boss missions take their rewards from BossMissionsData, and other modes from
		// MissionData. Name and description come from MissionData in both cases, and Nr is passed
		// as both numbers.
		if (GameMode != GameModeEnum.KillBoss) {
			rewardsNormalCoinss = MissionData.GetNormalCoinsReward (Difficulty, Nr);
			rewardsGoldCoins = MissionData.GetGoldCoinsReward (Difficulty, Nr);
		} else {
			rewardsNormalCoinss = BossMissionsData.GetNormalCoinsReward (Difficulty, Nr);
			rewardsGoldCoins = BossMissionsData.GetGoldCoinsReward (Difficulty, Nr);
		}
		
		missionpopup.SetInfo (MissionData.GetMissionName (Nr), MissionData.GetMissionDesc (Nr), conditionString, rewardsNormalCoinss, rewardsGoldCoins, Difficulty, Nr, Nr);
	}
}
