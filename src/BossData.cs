/*
 * Reads boss stats from the table loaded under "ENEMIES_BOSS", loading it on the first getter call
 * and caching it in static fields. Each getter takes a 1-based boss number, reads row boss-1 and
 * parses one named column as an int. Boss 1 therefore maps to the first row, and a cell that is
 * not an integer makes int.Parse throw.
 */
using MIVEFEN.GoogleDriveAccess.Internal;
using MIVEFEN.GoogleDriveAccess;
using UnityEngine;

public class BossData : MonoBehaviour
{
    /// <summary>
    /// Shared by all getters; once it is set, the table is never reloaded.
    /// </summary>
    private static bool Init;
    private static TSVData data;

    public static void Initialize()
    {
        if (!Init)
        {
            // Init is set only after the load returns, so a load that throws leaves it false and
            // the next getter tries again.
            data = TSVManager.Instance.LoadTSV("ENEMIES_BOSS");

            Init = true;
        }
    }

    public static int GetBossHP(int boss)
    {
        if (!Init)
            Initialize();

        TSVData.Row rowToSee = data[boss - 1];
        return int.Parse(rowToSee["hp"]);
    }

    public static int GetBossDMG(int boss)
    {
        if (!Init)
            Initialize();

        TSVData.Row rowToSee = data[boss - 1];
        return int.Parse(rowToSee["dmg"]);
    }

    public static int GetBossSilverForKill(int boss)
    {
        if (!Init)
            Initialize();

        TSVData.Row rowToSee = data[boss - 1];
        return int.Parse(rowToSee["soft"]);
    }

    public static int GetBossEXPForKill(int boss)
    {
        if (!Init)
            Initialize();

        TSVData.Row rowToSee = data[boss - 1];
        return int.Parse(rowToSee["xp"]);
    }

    public static int GetBossArmor(int boss)
    {
        if (!Init)
            Initialize();

        TSVData.Row rowToSee = data[boss - 1];
        return int.Parse(rowToSee["armor"]);
    }

    public static int GetBossIMMUNE(int boss)
    {
        if (!Init)
            Initialize();

        TSVData.Row rowToSee = data[boss - 1];
        return int.Parse(rowToSee["boss_immune"]);
    }

    public static int GetBossHIT(int boss)
    {
        if (!Init)
            Initialize();

        TSVData.Row rowToSee = data[boss - 1];
        return int.Parse(rowToSee["boss_hit"]);
    }
}
