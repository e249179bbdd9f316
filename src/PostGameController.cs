/*
 * Holds the outcome of the last match in static fields for the post-game screens. gameWon is null
 * when there is nothing to show, 1 after Win and 0 after Lose; Close sets it back to null, and
 * Init also zeroes every statistic.
 */
using UnityEngine;

public class PostGameController : MonoBehaviour
{
    #region PUBLIC MEMBERS
    
    /// <summary>
    /// CanShowMissionCompletePanel tests only this field, so the other values are meaningful only
    /// while it is non-null.
    /// </summary>
    public static int? gameWon;
    public static DailyRewardEnum dailyReward;
    public static GameDifficultyEnum difficulty;
    public static GameModeEnum gamemode;
    public static int CriticalHits;
    public static int Headshots;
    public static int EnemyKilled;

    public static int Mission;
    public static int Exp;
    public static int Missiontxt;

    public static float ARMOR;
    public static float HP;
    #endregion

    #region PUBLIC METHODS

    public static void Init()
    {
        gameWon = null;
        dailyReward = DailyRewardEnum.Nope;
        difficulty = GameDifficultyEnum.Nope;
        gamemode = GameModeEnum.Nope;
        Mission = 0;
        Missiontxt = 0;
        Exp = 0;
        EnemyKilled =
            Headshots =
            CriticalHits = 0;
        ARMOR = 0;
        HP = 0;

    }

    public static void Win(DailyRewardEnum daily, GameDifficultyEnum diff, GameModeEnum mode, int Critical, int Head, int EnemyKill, int MissionId, float armor, float hp, int exp, int missionTxt)
    {
        gameWon = 1;
        dailyReward = daily;
        difficulty = diff;
        gamemode = mode;
        CriticalHits = Critical;
        Headshots = Head;
        EnemyKilled = EnemyKill;
        Mission = MissionId;
        ARMOR = armor;
        HP = hp;
        Exp = exp;
        Missiontxt = missionTxt;
        // Passes missionTxt, not MissionId, to MissionData.MissionComplete, with a flag that is
        // true only in KillBoss mode.
        MissionData.MissionComplete(Missiontxt, gamemode == GameModeEnum.KillBoss);
    }

    /// <summary>
    /// Records only the three combat counters; the reward, mission, experience and health fields
    /// keep whatever the last Win or Init left.
    /// </summary>
    public static void Lose(int Critical, int Head, int EnemyKill)
    {
        CriticalHits = Critical;
        Headshots = Head;
        EnemyKilled = EnemyKill;
        gameWon = 0;
    }

    public static void Close()
    {
        gameWon = null;
    }

	public static bool CanShowMissionCompletePanel()
	{
		return (gameWon != null);
	}

    #endregion
}
