/*
 * Reads per-mission tuning from the "MISSIONS" table, which TSVManager loads once, and keeps
 * player progress and mission choices in PlayerPrefs. Table getters take a 1-based mission number,
 * load the table on first use and parse one column of that mission's row. StartMission stores the
 * chosen mission, difficulty and mode in static fields. GetMissionScene later uses the mode to
 * pick a level scene, marking each drawn scene in PlayerPrefs so it is not drawn again until
 * TryClear resets the marks. All state is static, so every caller shares it for the life of the
 * process.
 */
using System;
using System.Globalization;
using MIVEFEN;
using MIVEFEN.GoogleDriveAccess;
using UnityEngine;

public class MissionData : MonoBehaviour {

    /// <summary>
    /// Set after the first load; every table getter checks it, so the table is read only once
    /// however the getters are called.
    /// </summary>
    private static bool Init = false;
    /// <summary>
    /// Rows of the loaded table, indexed from 0; row i holds mission i + 1.
    /// </summary>
    private static TSVData data;

    /// <summary>
    /// These defaults apply until StartMission is first called.
    /// </summary>
    public static int MissionToRun = 1;
    public static int MissionToRuntxt = 1;
    /// <summary>
    /// Besides recording the choice, this decides whether GetRandom and TryClear leave the last
    /// scene out.
    /// </summary>
    public static GameModeEnum GameModeToRun = GameModeEnum.KillMode;
    public static GameDifficultyEnum GameDifficultyToRun = GameDifficultyEnum.Easy;

    /// <summary>
    /// Repeat calls do nothing once the table is loaded.
    /// </summary>
    public static void Initialize()
    {
        if (!Init)
        {
            // If LoadTSV throws, Init stays false, so the next getter tries the load again.
            data = TSVManager.Instance.LoadTSV("MISSIONS");
            Init = true;
        }

    }

    /// <summary>
    /// Only records the choice and loads nothing; GetMissionScene and other readers use these
    /// fields afterwards. mission and missiontxt are stored separately and may differ.
    /// </summary>
    public static void StartMission(int mission, int missiontxt, GameDifficultyEnum difficulty, GameModeEnum mode)
    {
        MissionToRun = mission;
        MissionToRuntxt = missiontxt;
        GameDifficultyToRun = difficulty;
        GameModeToRun = mode;
    }

    public static bool MissionDone(int Mission)
    {
        // A mission counts as done only when its key holds exactly 1; a missing key reads as 0.
        return PlayerPrefs.GetInt("Mission" + Mission.ToString() + "Done", 0) == 1;
    }

    public static void MissionComplete(int Mission, bool boss)
    {
        // A boss win does not mark the mission itself done. It bumps a shared counter whose
        // missing value reads as 1, so the first boss win stores 2, and it sets
        // Global.MissionToBoss to 5.
        if(boss)
        {
            PlayerPrefs.SetInt("GetBossMission", PlayerPrefs.GetInt("GetBossMission", 1) + 1);
            Global.MissionToBoss = 5;
        }
        else
        {
            PlayerPrefs.SetInt("Mission" + Mission.ToString() + "Done", 1);
        }
        
        // Writes PlayerPrefs out now rather than waiting for application exit.
        PlayerPrefs.Save();
    }

    public static int GetBossMission()
    {
        int value = PlayerPrefs.GetInt("GetBossMission", 1);

        // Capped at 6: a stored 9 reads as 6, while a missing key gives 1.
        if (value > 6)
            value = 6;

        return value;
    }

    public static int GetMissionPlaceHolder(int Mission)
    {
        // -1 means no placeholder was ever stored for this mission.
        return PlayerPrefs.GetInt("Mission" + Mission.ToString() + "PlaceHolder", -1);
    }

    public static void SetMissionPlaceHolder(int Mission, int PlaceHolder)
    {
        PlayerPrefs.SetInt("Mission" + Mission.ToString() + "PlaceHolder", PlaceHolder);
        PlayerPrefs.Save();
    }

    public static GameDifficultyEnum GetMissionDiff(int Mission)
    {
        // A missing key gives enum value 0, which callers compare with default(GameDifficultyEnum)
        // to tell that no difficulty was saved yet.
        return (GameDifficultyEnum)PlayerPrefs.GetInt("MissionDiff" + Mission.ToString(), 0);
    }

    public static void SetMissionDiff(int Mission, GameDifficultyEnum Diff)
    {
        PlayerPrefs.SetInt("MissionDiff" + Mission.ToString(), (int)Diff);
        PlayerPrefs.Save();
    }

    public static GameModeEnum GetMissionGameModeEnum(int Mission)
    {
        // Gives enum value 0 when nothing was saved for this mission.
        return (GameModeEnum)PlayerPrefs.GetInt("MissionGameModeEnum" + Mission.ToString(), 0);
    }

    public static void SetMissionGameModeEnum(int Mission, GameModeEnum  GameModeEnum)
    {
        PlayerPrefs.SetInt("MissionGameModeEnum" + Mission.ToString(), (int)GameModeEnum);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Every difficulty getter below has the same shape. The row is mission - 1, the column is
    /// chosen by difficulty, and any difficulty other than Easy, Medium or Hard returns 1.
    /// int.Parse throws if the cell is not a whole number.
    /// </summary>
    public static int GetConditionToPassKillMode(GameDifficultyEnum gamedifficultyenum, int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row;

        if (gamedifficultyenum == GameDifficultyEnum.Easy)
        {
            // mission is 1-based, so mission 1 reads row 0.
            row = data[mission - 1];
            return int.Parse(row["kill_easy"]);
        }
        else if (gamedifficultyenum == GameDifficultyEnum.Medium)
        {
            row = data[mission - 1];
            return int.Parse(row["kill_med"]);
        }
        else if (gamedifficultyenum == GameDifficultyEnum.Hard)
        {
            row = data[mission - 1];
            return int.Parse(row["kill_hard"]);
        }

        return 1;
    }

    /// <summary>
    /// Reads the soft_ columns; GetGoldCoinsReward below reads the hard_ columns for the same
    /// mission and difficulty.
    /// </summary>
    public static int GetNormalCoinsReward(GameDifficultyEnum gamedifficultyenum, int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row;

        if (gamedifficultyenum == GameDifficultyEnum.Easy)
        {
            row = data[mission - 1];
            return int.Parse(row["soft_easy"]);
        }
        else if (gamedifficultyenum == GameDifficultyEnum.Medium)
        {
            row = data[mission - 1];
            return int.Parse(row["soft_med"]);
        }
        else if (gamedifficultyenum == GameDifficultyEnum.Hard)
        {
            row = data[mission - 1];
            return int.Parse(row["soft_hard"]);
        }

        return 1;
    }

    public static int GetGoldCoinsReward(GameDifficultyEnum gamedifficultyenum, int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row;

        if (gamedifficultyenum == GameDifficultyEnum.Easy)
        {
            row = data[mission - 1];
            return int.Parse(row["hard_easy"]);
        }
        else if (gamedifficultyenum == GameDifficultyEnum.Medium)
        {
            row = data[mission - 1];
            return int.Parse(row["hard_med"]);
        }
        else if (gamedifficultyenum == GameDifficultyEnum.Hard)
        {
            row = data[mission - 1];
            return int.Parse(row["hard_hard"]);
        }

        return 1;
    }

    /// <summary>
    /// Reads the time_ columns as whole numbers.
    /// </summary>
    public static int GetConditionToPassSurvive(GameDifficultyEnum gamedifficultyenum, int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row;

        if (gamedifficultyenum == GameDifficultyEnum.Easy)
        {
            row = data[mission - 1];
            return int.Parse(row["time_easy"]);
        }
        else if (gamedifficultyenum == GameDifficultyEnum.Medium)
        {
            row = data[mission - 1];
            return int.Parse(row["time_med"]);
        }
        else if (gamedifficultyenum == GameDifficultyEnum.Hard)
        {
            row = data[mission - 1];
            return int.Parse(row["time_hard"]);
        }

        return 1;
    }

    public static string GetMissionName(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        return row["name"];
    }

    public static string GetMissionDesc(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        return row["desc"];
    }

    public static float GetMissionHPBonus(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        // Commas become dots before parsing with the invariant culture, so "1,25" and "1.25" in
        // the table both give 1.25 on any device locale.
        return float.Parse(row["hp_bonus"].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture);
    }

    public static int GetMissionDMGBonus(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        // Parsed as an integer, unlike the float HP and speed bonuses.
        return int.Parse(row["dmg_bonus"]);
    }


    public static int GetMissionShareGold(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        // The share_ columns are read as whole numbers.
        return int.Parse(row["share_hard"]);
    }

    public static int GetMissionShareNormal(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        return int.Parse(row["share_soft"]);
    }

    public static float GetMissionSPDBonus(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        // Uses the same comma-tolerant parse as GetMissionHPBonus.
        return float.Parse(row["time_bonus"].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture);
    }


    /// <summary>
    /// Scene names drawn by GetRandom; the PlayerPrefs key "Scene" + i tracks index i. In KillBoss
    /// mode the last entry is never drawn.
    /// </summary>
    public static string[] MissionScenes = new string[]
    {
       "Level_01",
       "Level_02",
       "Level_03",
       "Level_04", 
       "Level_05",
       "Level_06",
       "Level_07",
       "Level_08",
       "Level_09",
       "Level_10", 
       "Level_11"
    };

    public static string GetMissionScene()
    {
        // Runs first so that, if every drawable scene is already marked, the marks are reset
        // before GetRandom needs an unmarked one.
        TryClear();

        // The draw happens, and marks its scene as used, even when a forced scene is returned
        // below.
        string value = MissionScenes[GetRandom()];

        // A non-empty MissionToLoadForce on the MissionController instance overrides the random
        // choice.
        if (!string.IsNullOrEmpty(MissionController.instance.MissionToLoadForce))
        {
            return MissionController.instance.MissionToLoadForce;
        }

        return value;
    }


    /// <summary>
    /// Draws a scene index, marks it used and returns it. If the index is already marked, it
    /// recurses for a fresh draw, so the expected number of calls grows as fewer scenes remain
    /// unmarked.
    /// </summary>
    private static  int GetRandom()
    {
        int value = 0;
        // int Random.Range excludes its upper bound. With 11 scenes, KillBoss draws 0 to 9 and
        // other modes draw 0 to 10.
        if (GameModeToRun == GameModeEnum.KillBoss)
            value = UnityEngine.Random.Range(0, MissionScenes.Length - 1);
        else
            value = UnityEngine.Random.Range(0, MissionScenes.Length);

        // A missing key reads as 0, so a scene never drawn counts as unused.
        if (PlayerPrefs.GetInt("Scene" + value.ToString(), 0) == 0)
        {
            PlayerPrefs.SetInt("Scene" + value.ToString(), 1);
            PlayerPrefs.Save();

            return value;
        }
        else
            return GetRandom();
    }

    /// <summary>
    /// Resets every "Scene" mark only when all the scenes GetRandom can draw for this mode are set
    /// (boss missions never draw the last one); a single unused one leaves the rotation as is.
    /// </summary>
    private static void TryClear()
    {
        for(int a = 0; a < MissionScenes.Length - (GameModeToRun == GameModeEnum.KillBoss ? 1 : 0);a++)
        {
            if(PlayerPrefs.GetInt("Scene" + a.ToString(), 0) == 0)
            {
                return;
            }
        }

        // The reset covers the whole list, including the last scene that boss draws skip, so its
        // mark is cleared too.
        for (int a = 0; a < MissionScenes.Length; a++)
        {
            PlayerPrefs.SetInt("Scene" + a.ToString(), 0);
        }

        PlayerPrefs.Save();
    }

    /// <summary>
    /// The map pins use these mode and difficulty weights as relative weights in their draws, so
    /// they need not sum to 100.
    /// </summary>
    public static int GetKillModeChance(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        return int.Parse(row["kill_chance"]);
    }

    public static int GetSurviveChance(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        return int.Parse(row["time_chance"]);
    }

    public static int GetKillBossChance(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        return int.Parse(row["boss_chance"]);
    }

    public static int GetEasyChance(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        return int.Parse(row["easy_chance"]);
    }

    public static int GetMediumChance(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        return int.Parse(row["med_chance"]);
    }

    public static int GetHardChance(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        return int.Parse(row["hard_chance"]);
    }

    public static int GetT1Chance(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];

        // Only the part before the first comma is parsed: a cell "30,5" gives 30, and a cell with
        // no comma is parsed whole.
        return int.Parse(row["enemy1_chance"].Split(',')[0]);
    }

    public static int GetT2Chance(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        return int.Parse(row["enemy2_chance"].Split(',')[0]);
    }

    public static int GetT3Chance(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        return int.Parse(row["enemy3_chance"].Split(',')[0]);
    }

    public static int GetT4Chance(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        return int.Parse(row["enemy4_chance"].Split(',')[0]);
    }

    public static int GetT5Chance(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        return int.Parse(row["enemy5_chance"].Split(',')[0]);
    }

    public static int GetT6Chance(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        return int.Parse(row["enemy6_chance"].Split(',')[0]);
    }

    public static int GetT7Chance(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        return int.Parse(row["enemy7_chance"].Split(',')[0]);
    }

    public static int GetT8Chance(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        return int.Parse(row["enemy8_chance"].Split(',')[0]);
    }
    public static int GetT9Chance(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        return int.Parse(row["enemy9_chance"].Split(',')[0]);
    }

    /// <summary>
    /// Maps each of the five colours to columns type1_chance through type5_chance, parsed like the
    /// enemy chances; any other colour returns 1.
    /// </summary>
    public static int GetColorChance(int mission, EnemyColorEnum color)
    {
        if (!Init) Initialize();
        switch(color)
        {
            case EnemyColorEnum.Normal:
                TSVData.Row row = data[mission - 1];
                return int.Parse(row["type1_chance"].Split(',')[0]);
            case EnemyColorEnum.Green:
                TSVData.Row row1 = data[mission - 1];
                return int.Parse(row1["type2_chance"].Split(',')[0]);
            case EnemyColorEnum.Yellow:
                TSVData.Row row2 = data[mission - 1];
                return int.Parse(row2["type3_chance"].Split(',')[0]);
            case EnemyColorEnum.Violet:
                TSVData.Row row3 = data[mission - 1];
                return int.Parse(row3["type4_chance"].Split(',')[0]);
            case EnemyColorEnum.Red:
                TSVData.Row row4 = data[mission - 1];
                return int.Parse(row4["type5_chance"].Split(',')[0]);
            default:
                return 1;
        }
    }

    public static int GetZombieIDinLoader(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        return int.Parse(row["new_zombie_id"]);
    }

    /// <summary>
    /// Min/max pairs for waves before alert and for enemy counts. Each bound is returned as stored,
    /// with no check that min does not exceed max.
    /// </summary>
    public static int GetMinNormWav(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        return int.Parse(row["min_wave_before_alert"]);
    }

    public static int GetMaxNormWav(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        return int.Parse(row["max_wave_before_alert"]);
    }

    public static int GetMinNormZ(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        return int.Parse(row["min_enemy_amount"]);
    }

    public static int GetMaxNormZ(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        return int.Parse(row["max_enemy_amount"]);
    }

    public static int GetMinAlertZ(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        return int.Parse(row["min_enemy_alert"]);
    }

    public static int GetMaxAlertZ(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        return int.Parse(row["max_enemy_alert"]);
    }

    public static float GetNormalRespTempo(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        // The cooldown columns use the same comma-tolerant float parse as the bonus getters.
        return float.Parse(row["resp_cooldown"].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture);
    }

    public static float GetNormalCountdown(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        return float.Parse(row["wave_cooldown"].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture);
    }

    public static float GetAlertRespTempo(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        return float.Parse(row["resp_cooldown_alert"].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture);
    }

    public static float GetAlertCountdown(int mission)
    {

        if (!Init) Initialize();

        TSVData.Row row = data[mission - 1];
        return float.Parse(row["alert_cooldown"].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture);
    }
}
