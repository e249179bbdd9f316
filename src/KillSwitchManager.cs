/*
 * Holds feature switches as static fields, filled from a downloaded JSON config, with PlayerPrefs
 * as the fallback. Init starts the download. On success SetConfig parses and saves the values; on
 * a parse error or a download failure, the last saved values are loaded instead. Callers poll
 * IsReady, which also counts elapsed time and reports ready once timeout seconds have passed,
 * whatever the download did.
 */
using System;
using MIVEFEN.LitJson;
using MIVEFEN.Rater.Controller;
using UnityEngine;

public class KillSwitchManager : MonoBehaviour
{
    /// <summary>
    /// Set true by every outcome of SetConfig and ConfigDownloadFailure, and by IsReady once count
    /// passes timeout.
    /// </summary>
    private static bool isReady;

    public static int timeout = 3;
    private static string link = string.Empty;
    public static bool summary = true;
    public static bool freeWeapon = true;
    public static bool newWeapon = true;
    public static bool survival = true;
    public static bool tutorial = true;
    public static bool newMap = true;

    public static int starterGift = 0;
    public static bool showEntry = true;
    public static int privacyPolicy = 0;

    /// <summary>
    /// Seconds added up by IsReady calls; nothing shown here resets it.
    /// </summary>
    public static float count = 0f;

    public static void Init()
    {
        // This check also adds one frame's time to count, so calling Init advances the timeout.
        if (!IsReady())
        {
            link = "https://content.example/config/shooter_3.0v3_kill_switch_1.5.txt";
            
            if (!string.IsNullOrEmpty(link))
            {
                DownloadManager.GetText(new WWW(link), (string json) => SetConfig(json), ConfigDownloadFailure);
            }
            else
            {
                ConfigDownloadFailure("Empty url");
            }
        }
    }

    public static void SetConfig(string json)
    {
        try
        {
            // Only these five keys are read. If any read or conversion throws, the catch reloads
            // all five saved values, overwriting any that were already assigned. Fields not listed
            // keep their initializers.
            var data = JsonMapper.ToObject(json);
            tutorial = System.Convert.ToBoolean(data["tutorial"].ToJson());
            newMap = System.Convert.ToBoolean(data["newMap"].ToJson());
            starterGift = int.Parse(data["starterGift"].ToJson());
            showEntry = System.Convert.ToBoolean(data["showEntry"].ToJson());
            privacyPolicy = int.Parse(data["privacyPolicy"].ToJson());
            
            SaveConfig();
            isReady = true;
        }
        catch (Exception)
        {
            LoadLastConfig();
            isReady = true;
        }
        isReady = true;
    }

    public static void ConfigDownloadFailure(string error)
    {
        LoadLastConfig();
        isReady = true;
    }

    public static void SaveConfig()
    {
        // Booleans are stored as "True" or "False" strings, which Convert.ToBoolean in
        // LoadLastConfig parses back.
        PlayerPrefs.SetString("tutorial", tutorial.ToString());
        PlayerPrefs.SetString("newMap", newMap.ToString());
        PlayerPrefs.SetInt("starterGift", starterGift);
        PlayerPrefs.SetString("showEntry", showEntry.ToString());
        PlayerPrefs.SetInt("privacyPolicy", privacyPolicy);
        PlayerPrefs.Save();

    }

    public static void LoadLastConfig()
    {
        // The defaults apply when nothing has been saved yet: flags true, starterGift 0 and
        // privacyPolicy 1, unlike its field initializer of 0.
        tutorial = System.Convert.ToBoolean(PlayerPrefs.GetString("tutorial", "true"));
        newMap = System.Convert.ToBoolean(PlayerPrefs.GetString("newMap", "true"));
        starterGift = PlayerPrefs.GetInt("starterGift", 0);
        showEntry = System.Convert.ToBoolean(PlayerPrefs.GetString("showEntry", "true"));
        privacyPolicy = PlayerPrefs.GetInt("privacyPolicy", 1);
    }

    public static bool IsReady()
    {
        // count grows only while this is polled. Once it passes timeout, readiness is forced even if the
        // download never answers.
        if (count > timeout)
        {
            isReady = true;
        }
        else
        {
            count += Time.deltaTime;
        }

        return isReady;
    }
}
