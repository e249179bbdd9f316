/*
 * Gives typed access to the "SpecialPacks" table, one row per pack, addressed by row index. The
 * table loads on the first call to any getter, and SpecialPack.CreateSpecialPacks then builds the
 * pack list. Numeric getters go through GetInt or GetDouble, which turn unparsable cells and -1
 * into 0. GetString, and the getters built on it, return the cell text unchecked.
 */
using System.Linq;
using UnityEngine;
using MIVEFEN.GoogleDriveAccess;
using MIVEFEN.GoogleDriveAccess.Internal;
using System;
using System.Globalization;

public class SpecialPacksData : MonoBehaviour
{
    static TSVData data;
    static bool Init;

    public static void Initialize()
    {
        if (!Init)
        {
            // Init is set before CreateSpecialPacks runs, so any getter it calls sees the table as
            // loaded rather than entering Initialize again.
            data = MonoSingleton<TSVManager>.Instance.LoadTSV("SpecialPacks");
            Init = true;
            SpecialPack.CreateSpecialPacks();
        }
    }

    public static int GetSpecialPacksLength()
    {
        if (!Init)
            Initialize();
        // A null table counts as zero packs.
        if (data == null)
            return 0;
        return data.Count;
    }

    public static int[] GetWeapons(int id)
    {
        string weaponIds = GetString(id, "weapon_id");

        // A cell such as "12;15" yields {12, 15}. An empty part, as from a trailing ';', makes
        // Convert.ToInt32 throw.
        return weaponIds.Split(';').Select(s => Convert.ToInt32(s)).ToArray();
    }

    public static int GetWeaponId(int id)
    {
        // Reads the same column as a single int, so a multi-id cell like "12;15" fails to parse
        // and gives 0.
        return GetInt(id, "weapon_id");
    }

    public static int GetId(int id)
    {
        return GetInt(id, "id");
    }

    public static int  GetSoftAmount(int id)
    {
        return GetInt(id, "soft_amount");
    }

    public static int GetHardAmount(int id)
    {
        return GetInt(id, "hard_amount");
    }

    public static int GetGrenadeAmount(int id)
    {
        return GetInt(id, "granade_amount");
    }

    public static int GetMedikitAmount(int id)
    {
        return GetInt(id, "medkit_amount");
    }

    public static int GetInfiniteBullets_Amount(int id)
    {
        return GetInt(id, "infinite_bullets_amoun");
    }

    public static int GetNoReloadAmount (int id)
    {
        return GetInt (id, "no_reload_amoun");
    }

    public static int GetArmorPierceAmount (int id)
    {
        return GetInt (id, "armor_pierce_amount");
    }

    public static int GetPowerUpAmount (int id)
    {
        return GetInt (id, "power_up_amount");
    }

    public static int GetFireRateAmount (int id)
    {
        return GetInt (id, "fire_rate_amount");
    }

    public static int GetDoubleCashAmount (int id)
    {
        return GetInt (id, "double_cash_amount");
    }

    public static int GetDoubleExpAmount (int id)
    {
        return GetInt (id, "double_exp_amount");
    }

    public static int GetDoubleFatalAmount (int id)
    {
        return GetInt (id, "double_fatal_amount");
    }

    public static TimeSpan GetTimeAmount(int id)
    {
        return GetTime(id, "time_amount");
    }

    public static TimeSpan GetTimeCooldown(int id)
    {
        // The cooldown cell holds seconds, so 3600 gives one hour. time_amount is parsed as
        // TimeSpan text such as "01:30:00".
        return GetTimeFromSec(id, "time_cooldown");
    }

    public static DateTime GetTimeAmountDate (int id)
    {
        return GetDate (id, "time_amount");
    }

    public static DateTime GetTimeCooldownDate (int id)
    {
        // Adds the seconds to DateTime.MinValue, so 3600 gives a value one hour past it.
        return GetDateFromSeconds (id, "time_cooldown");
    }

    public static string GetPrice (int id)
    {
        return GetString (id, "price");
    }

    public static string GetPackName (int id)
    {
        return GetString (id, "pack_name");
    }

    public static int GetRotation (int id)
    {
        return GetInt (id, "rotation");
    }

    public static string GetBundleId (int id)
    {
        return GetString (id, "iap_name");
    }

    public static string GetDescription (int id)
    {
        return GetString (id, "pack_desc");
    }

    public static bool GetIsRepetable (int id)
    {
        // True when multi_buy is 0, which GetInt also returns for a blank cell or -1.
        return GetInt (id, "multi_buy") == 0;
    }

    public static int GetCount()
    {
        if (!Init)
            Initialize();
        if (data == null)
            return 0;
        return data.Count;
    }
       

    private static int GetInt(int id, string key)
    {
        if (!Init)
            Initialize();
        // Exceptions from the lookup or from int.Parse are swallowed, leaving 0.
        int value = 0;
        try
        {
            value = int.Parse(data[id][key]);
        }
        catch (Exception)
        {
        }

        // A -1 cell is reported as 0, like a blank one.
        if (value == -1)
        { 
            return 0;
        }
        return value;
    }

    private static string GetString(int id, string key)
    {
        if (!Init)
            Initialize();
        // There is no try block here, so a failing lookup reaches the caller.
        return data[id][key];
    }

    private static double GetDouble(int id, string key)
    {
        if (!Init)
            Initialize();
        double value = 0;
      
        try
        {
            // Accepts a decimal comma and a dollar sign: "$1,99" becomes "1.99" and parses,
            // independent of culture, to 1.99.
            var text = data[id][key].Replace(',', '.').Replace("$", string.Empty);

            value = double.Parse(
                text,
                NumberStyles.Float,
                CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {
        }

        if (value == -1)
        {
            return 0;
        }
        return value;
    }


    private static DateTime GetDate(int id, string key)
    {
        if (!Init)
            Initialize();
        DateTime value = new DateTime();
        try
        {
            // DateTime.Parse uses the current culture. Unparsable text leaves the default
            // DateTime.
            value = DateTime.Parse(data[id][key]);
        }
        catch (Exception)
        {
        }
        return value;
    }

    private static DateTime GetDateFromSeconds (int id, string key)
    {
        double seconds = GetDouble(id, key);
        DateTime value = new DateTime();
        value = value.AddSeconds(seconds);
        return value;
    }

    private static TimeSpan GetTime(int id, string key)
    {
        if (!Init)
            Initialize();
        TimeSpan value = new TimeSpan();
        try
        {
            value = TimeSpan.Parse(data[id][key]);
        }
        catch (Exception)
        {
        }
        return value;
    }

    private static TimeSpan GetTimeFromSec (int id, string key)
    {
        double value = GetDouble(id, key);
        return TimeSpan.FromSeconds(value);
    }
}
