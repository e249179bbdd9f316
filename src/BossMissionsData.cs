/*
 * Serves per-mission settings for boss missions from a table loaded once on first use, plus one
 * per-mission integer kept in PlayerPrefs. Each table getter calls Initialize while the static
 * Init flag is still false, so callers need no setup step. The getter then takes the row at the
 * mission index and reads one named column. Text cells become numbers here: integers through
 * int.Parse, fractional values through a comma-tolerant invariant-culture parse, and chance
 * columns by using only their first comma-separated field. The PlayerPrefs getter and setter do
 * not touch the table.
 */
using UnityEngine;
using System.Globalization;
using MIVEFEN.GoogleDriveAccess;
using MIVEFEN.GoogleDriveAccess.Internal;

public class BossMissionsData : MonoBehaviour {
	/// <summary>
	/// Stays false until the table has loaded, so the first call to any getter triggers the load.
	/// </summary>
	private static bool Init = false;

	/// <summary>
	/// The loaded table, read by row index and then by column name; null until Initialize runs.
	/// </summary>
	private static TSVData data = null;

	// Use this for initialization
	public static void Initialize() {
		if (!Init) {
			data = MonoSingleton<TSVManager>.Instance.LoadTSV("MISSIONS_BOSS");
			// Init is set only after LoadTSV returns, so if loading throws, the next getter tries
			// again.
			Init = true;
		}
	}

	public static string GetMissionName(int mission){
		if(!Init)
			Initialize();
		
		// Rows are indexed by mission as passed, in every getter of this class.
		var rowAt = data[mission];
		return rowAt["name"];
	}

	public static string GetMissionDesc(int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];
		return rowAt["text"];
	}

	public static int GetBossMissionPlaceHolder(int Mission) {
		// The key is built from the mission number, so mission 3 uses "BossMission3PlaceHolder";
		// -1 comes back when nothing was stored.
		return PlayerPrefs.GetInt("BossMission"+Mission.ToString()+"PlaceHolder", -1);
	}

	public static void SetBossMissionPlaceHolder(int Mission, int PlaceHolder) {
		PlayerPrefs.SetInt("BossMission"+Mission.ToString()+"PlaceHolder", PlaceHolder);
		// Writes the changed prefs to disk now rather than at a normal quit.
		PlayerPrefs.Save();
	}

	public static int GetNormalCoinsReward(GameDifficultyEnum gamedifficultyenum, int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];
		
		// The difficulty selects the soft_easy, soft_med or soft_hard column; any other value
		// returns 1 without reading a cell. int.Parse throws FormatException on an empty or
		// non-numeric cell.
		if(gamedifficultyenum == GameDifficultyEnum.Easy)
			return int.Parse(rowAt["soft_easy"]);
		else if(gamedifficultyenum == GameDifficultyEnum.Medium)
			return int.Parse(rowAt["soft_med"]);
		else if(gamedifficultyenum == GameDifficultyEnum.Hard)
			return int.Parse(rowAt["soft_hard"]);
		else
			return 1;
	}
	
	public static int GetGoldCoinsReward(GameDifficultyEnum gamedifficultyenum, int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];
		
		// Same selection as the normal-coin reward, but over the hard_easy, hard_med and hard_hard
		// columns.
		if(gamedifficultyenum == GameDifficultyEnum.Easy)
			return int.Parse(rowAt["hard_easy"]);
		else if(gamedifficultyenum == GameDifficultyEnum.Medium)
			return int.Parse(rowAt["hard_med"]);
		else if(gamedifficultyenum == GameDifficultyEnum.Hard)
			return int.Parse(rowAt["hard_hard"]);
		else
			return 1;
	}

	public static float GetMissionHPBonus(int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];
		// The comma is swapped for a dot and the text is parsed with the invariant culture, so
		// "1,5" and "1.5" both give 1.5 whatever the device locale.
		return float.Parse(rowAt["hp_bonus"].Replace(',', '.'),NumberStyles.Float, CultureInfo.InvariantCulture );
	}

	public static int GetMissionDMGBonus(int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];
		// Unlike the hp and spd bonuses, this cell goes through int.Parse, so a fractional value
		// such as "1,5" throws.
		return int.Parse(rowAt["dmg_bonus"]);
	}

	public static float GetMissionSPDBonus(int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];
		return float.Parse(rowAt["spd_bonus"].Replace(',', '.'),NumberStyles.Float, CultureInfo.InvariantCulture );
	}

	public static int GetMissionShareGold(int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];
		return int.Parse(rowAt["share_hard"]);
	}

	public static int GetMissionShareNormal(int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];
		return int.Parse(rowAt["share_soft"]);
	}

	public static int GetT1Chance(int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];
		// Only the text before the first comma is used, so "40,60" gives 40, and a cell with no
		// comma is parsed whole. Types 2 to 9 below follow the same rule.
		return int.Parse(rowAt["enemy1_chance"].Split(',')[0]);
	}
	public static int GetT2Chance(int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];		
		return int.Parse(rowAt["enemy2_chance"].Split(',')[0]);;
	}
	public static int GetT3Chance(int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];		
		return int.Parse(rowAt["enemy3_chance"].Split(',')[0]);
	}
	public static int GetT4Chance(int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];		
		return int.Parse(rowAt["enemy4_chance"].Split(',')[0]);
	}
	public static int GetT5Chance(int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];		
		return int.Parse(rowAt["enemy5_chance"].Split(',')[0]);
	}
	public static int GetT6Chance(int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];		
		return int.Parse(rowAt["enemy6_chance"].Split(',')[0]);
	}
	public static int GetT7Chance(int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];		
		return int.Parse(rowAt["enemy7_chance"].Split(',')[0]);
	}
	public static int GetT8Chance(int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];		
		return int.Parse(rowAt["enemy8_chance"].Split(',')[0]);
	}
	public static int GetT9Chance(int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];		
		return int.Parse(rowAt["enemy9_chance"].Split(',')[0]);
	}
	public static int GetColorChance(int mission, EnemyColorEnum color){
		if(!Init)
			Initialize();
		
		// Normal to Red map in order to the type1_chance to type5_chance columns, each read up to
		// the first comma; a color with no case skips the table and returns 1.
		switch(color)
		{
		case EnemyColorEnum.Normal:
			{
				var rowAt = data[mission];
				return int.Parse(rowAt["type1_chance"].Split(',')[0]);
			}
		case EnemyColorEnum.Green:
			{
				var rowAt = data[mission];
				return int.Parse(rowAt["type2_chance"].Split(',')[0]);
			}
		case EnemyColorEnum.Yellow:
			{
				var rowAt = data[mission];
				return int.Parse(rowAt["type3_chance"].Split(',')[0]);
			}
		case EnemyColorEnum.Violet:
			{
				var rowAt = data[mission];
				return int.Parse(rowAt["type4_chance"].Split(',')[0]);
			}
		case EnemyColorEnum.Red:
			{
				var rowAt = data[mission];
				return int.Parse(rowAt["type5_chance"].Split(',')[0]);
			}
		}
		return 1;
	}

	public static int GetZombieIDinLoader(int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];
		return int.Parse(rowAt["loader_id"]);
	}

	public static int GetMinNormWav(int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];
		// The wave bounds and the enemy-amount bounds are plain integer columns, with each min and
		// max read separately.
		return int.Parse(rowAt["min_wave_before_alert"]);
	}
	public static int GetMaxNormWav(int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];
		return int.Parse(rowAt["max_wave_before_alert"]);
	}

	public static int GetMinNormZ(int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];
		return int.Parse(rowAt["min_enemy_amount"]);
	}
	public static int GetMaxNormZ(int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];
		return int.Parse(rowAt["max_enemy_amount"]);
	}

	public static int GetMinAlertZ(int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];
		return int.Parse(rowAt["min_enemy_alert"]);
	}
	public static int GetMaxAlertZ(int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];
		return int.Parse(rowAt["max_enemy_alert"]);
	}

	public static float GetNormalRespTempo(int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];
		
		// The cooldown values use the same comma-tolerant invariant parse as the hp bonus.
		return float.Parse(rowAt["resp_cooldown"].Replace(',', '.'),NumberStyles.Float, CultureInfo.InvariantCulture );
	}
	public static float GetNormalCountdown(int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];
		
		return float.Parse(rowAt["wave_cooldown"].Replace(',', '.'),NumberStyles.Float, CultureInfo.InvariantCulture );
	}
	public static float GetAlertRespTempo(int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];
		
		return float.Parse(rowAt["resp_cooldown_alert"].Replace(',', '.'),NumberStyles.Float, CultureInfo.InvariantCulture );
	}
	public static float GetAlertCountdown(int mission){
		if(!Init)
			Initialize();
		
		var rowAt = data[mission];		
		return float.Parse(rowAt["alert_cooldown"].Replace(',', '.'),NumberStyles.Float, CultureInfo.InvariantCulture );
	}
}
