/*
 * Reads and writes mercenary state. Purchase flags, upgrade levels and the hired ID live in
 * PlayerPrefs, while prices and stats come from the MERCENARIES TSV table loaded once into a
 * static field. Each table getter loads the table on first use, finds the row for a mercenary and
 * upgrade level through GetMercenaryRow and parses one column. Descriptions and skill power are
 * fixed in code instead.
 */
using UnityEngine;
using MIVEFEN.GoogleDriveAccess;
using System.Linq;
using System.Globalization;

public class MercenaryData : MonoBehaviour 
{
    /// <summary>
    /// Shared by all getters; once it is true the table is not loaded again.
    /// </summary>
    static bool Init;
    static TSVData data;

    /// <summary>
    /// Loads the table through the TSVManager singleton on the first call only; later calls do
    /// nothing.
    /// </summary>
    public static void Initialize()
    {
        if (!Init) 
        {
            data = MIVEFEN.GoogleDriveAccess.Internal.MonoSingleton<TSVManager>.Instance.LoadTSV ("MERCENARIES");
            Init = true;
        }
    }

    /// <summary>
    /// Only one mercenary can be hired, since a single key holds its ID; the value is written to
    /// disk at once.
    /// </summary>
    public static void MercenaryHire(int ID)
    {
        
        PlayerPrefs.SetInt ("MercenaryHired", ID);
        PlayerPrefs.Save ();

    }

    public static int MercenaryHired()
    {
        return PlayerPrefs.GetInt ("MercenaryHired",0);
    }

    public static bool MercenaryIsBought(int mercenary)
    {
        // Stored as 1 when bought; a missing key reads as 0, so a new player owns none.
        return PlayerPrefs.GetInt ("Mercenary" + mercenary.ToString () + "IsBought", 0) == 1;
    }

    public static void MercenaryBuy(int mercenary)
    {
        PlayerPrefs.SetInt ("Mercenary" + mercenary.ToString () + "IsBought", 1);
    }

    /// <summary>
    /// Defaults to 0, the base level, for a mercenary never upgraded.
    /// </summary>
    public static int GetMercenaryUpgradeLv(int mercenary)
    {
        return PlayerPrefs.GetInt ("Mercenary"+mercenary.ToString()+"Upgrade",0);
    }

    public static void SetMercenaryUpgradeLv(int mercenary,int lv)
    {
        PlayerPrefs.SetInt ("Mercenary" + mercenary.ToString () + "Upgrade",lv);
    }

    public static string GetMercenaryName(int Mercenary)
    {
        if (!Init)
        {
            Initialize ();
        }

        // Uses the row at upgrade 0, since the name does not depend on level.
        int j = GetMercenaryRow (Mercenary,0);
        TSVData.Row row = data [j];
        return row["name"];
    }

    public static string GetMercenaryDesc(int Mercenary)
    {
        // Indexed by ID minus one, so ID 1 gets the first text; IDs outside 1 to 5 throw
        // IndexOutOfRangeException.
        string[] descriptions = 
        {
            "Standard prototype gun turret. It shoots .50 caliber bullets\nto obliterate Zombie Demons.",
            "Special twin cannon turret with healing module.\nIt will heal your wounds during missions.",
            "This little guy uses his super power to weaken\nZombie Demons and reduce their damage." ,
            "Deadly combination of piercing rifle and mashing gatling gun.\nIncreases damage dealt to enemies.",
            "This advanced gatling turret can extract silver from Demon flesh.\nIncreases silver gain from missions."
        };
        return descriptions[Mercenary-1];
    }

    public static int GetMercenaryLevelLock(int Mercenary)
    {
        if (!Init)
        {
            Initialize();
        }
        
        int j = GetMercenaryRow(Mercenary,0);
        TSVData.Row row = data[j];
        // int.Parse throws FormatException if the cell is not a whole number; the same holds for
        // every integer getter below.
        return int.Parse(row["lv_lock"]);
    }

    public static int GetMercenaryGoldUnlock(int Mercenary)
    {
        if (!Init)
        {
            Initialize ();
        }

        int j = GetMercenaryRow(Mercenary,0);
        TSVData.Row row = data[j];
        return int.Parse(row["hard_cost"]);
    }

    /// <summary>
    /// Upgrade 0 gives the unlock price; a higher value gives the price of reaching that level.
    /// </summary>
    public static int GetMercenaryCost(int Mercenary,int Upgrade)
    {
        if (!Init)
        {
            Initialize();
        }

        int j = GetMercenaryRow(Mercenary,Upgrade);
        TSVData.Row row = data[j];
        return int.Parse(row["soft_cost"]);

    }

    public static int GetSurvive(int Mercenary,int Upgrade)
    {
        if (!Init)
        {
            Initialize();
        }

        int j = GetMercenaryRow(Mercenary,Upgrade);
        TSVData.Row row = data[j];
        return int.Parse(row["survive"]);
    }

    public static int GetProfiency(int Mercenary,int Upgrade)
    {
        if (!Init)
        {
            Initialize();
        }

        int j = GetMercenaryRow(Mercenary,Upgrade);
        TSVData.Row row = data[j];
        return int.Parse(row["proficiency"]);
    }

    public static int GetHeadShot(int Mercenary,int Upgrade)
    {
        if (!Init)
        {
            Initialize();
        }

        int j = GetMercenaryRow(Mercenary,Upgrade);
        TSVData.Row row = data[j];
        return int.Parse(row["headshot"]);
    }

    public static int GetDamage(int Mercenary,int Upgrade)
    {
        if (!Init)
        {
            Initialize();
        }

        int j = GetMercenaryRow(Mercenary,Upgrade);
        TSVData.Row row = data[j];
        return int.Parse(row["dmg"]);
    }

    public static int GetFRate(int Mercenary,int Upgrade)
    {
        if (!Init)
        {
            Initialize();
        }

        int j = GetMercenaryRow(Mercenary,Upgrade);
        TSVData.Row row = data[j];
        return int.Parse(row["frate"]);
    }

    public static int GetCS(int Mercenary,int Upgrade)
    {
        if (!Init)
        {
            Initialize();
        }

        int j = GetMercenaryRow(Mercenary,Upgrade);
        TSVData.Row row = data[j];
        return int.Parse(row["cs"]);
    }

    public static float GetRELOADTIME(int Mercenary,int Upgrade)
    {
        if (!Init)
        {
            Initialize();
        }

        int j = GetMercenaryRow(Mercenary,Upgrade);
        TSVData.Row row = data[j];
        // Commas become dots and the invariant culture is used, so both "1,5" and "1.5" parse as
        // 1.5 whatever the device locale.
        return float.Parse(row["reload_time"].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);

    }

    /// <summary>
    /// Expects each mercenary's rows to be consecutive, one per upgrade level starting at 0: if
    /// mercenary 2's first row is index 6, upgrade 3 gives row 9. An ID with no match returns row 0
    /// without the upgrade offset. Callers must have loaded data first.
    /// </summary>
    static int GetMercenaryRow(int Mercenary,int Upgrade)
    {
        for (int i = 0; i < data.Count; i++) 
        {
            if(data[i]["mercenary_id"] == Mercenary.ToString())
            {
                return i + Upgrade;
            }
        }
        return 0;
    }

    /// <summary>
    /// Fixed table by mercenary and level, so mercenary 5 at level 3 gives 70. Mercenary 1, other
    /// IDs and levels outside 0 to 5 give 0.
    /// </summary>
    public static int GetMercenarySkillPower(int Mercenary,int Upgrade)
    {
        int Return = 0;
        switch (Mercenary) 
        {
        case 2:
            switch(Upgrade)
            {
            case 0:
                Return = 20;
                break;
            case 1:
                Return = 20;
                break;
            case 2:
                Return = 30;
                break;
            case 3:
                Return = 35;
                break;
            case 4:
                Return = 40;
                break;
            case 5:
                Return = 50;
                break;
            }
            break;
        case 3:
            switch(Upgrade)
            {
            case 0:
                Return = 20;
                break;
            case 1:
                Return = 25;
                break;
            case 2:
                Return = 30;
                break;
            case 3:
                Return = 35;
                break;
            case 4:
                Return = 40;
                break;
            case 5:
                Return = 50;
                break;
            }
            break;
        case 4:
            switch(Upgrade)
            {
            case 0:
                Return = 20;
                break;
            case 1:
                Return = 25;
                break;
            case 2:
                Return = 30;
                break;
            case 3:
                Return = 35;
                break;
            case 4:
                Return = 40;
                break;
            case 5:
                Return = 50;
                break;
            }
            break;
        case 5:
            switch(Upgrade)
            {
            case 0:
                Return = 40;
                break;
            case 1:
                Return = 50;
                break;
            case 2:
                Return = 60;
                break;
            case 3:
                Return = 70;
                break;
            case 4:
                Return = 80;
                break;
            case 5:
                Return = 100;
                break;
            }
            break;
        }
        return Return;
    }
}
