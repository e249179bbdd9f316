/*
 * Runs a daily login reward panel: opening it updates a login streak saved in PlayerPrefs, colours
 * the stars by that streak and pulses the current star. Static members hold the streak and the
 * last login and claim dates, so other code can check or record a claim without the panel. The
 * pulse is two iTween scale tweens that call each other until Hide clears CanPulse.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using System;
using MIVEFEN.Rater.Standard;

public class DailyRewardController : MonoBehaviour, IPane
{
    public SpriteRenderer[] Stars;

    private GameObject StarToPulse;
    private bool CanPulse;

    public GameObject Fadetutorial;
    public AudioSource ShowHideAudio;
    public GameObject Book;
    public GameObject Fade;


    /// <summary>
    /// Reads clamp to 0..4, but the setter stores the raw value, so incrementing at 4 saves 5 while
    /// every read still returns 4; each set saves PlayerPrefs at once.
    /// </summary>
    public static int RewardNo
    {
        get
        {
            return Mathf.Clamp(PlayerPrefs.GetInt("RewardNo", 0), 0, 4);

        }
        set
        {
            PlayerPrefs.SetInt("RewardNo", value);
            PlayerPrefs.Save();
        }
    }
    //#246 adding in as button submenu 
    public float Show()
    {
        if (MenuController.IsTutorial)
        {
            Fadetutorial.SetActive(true);
        }
        // GetRewardNo also saves today as the last login, so only the first opening on a new day
        // can advance the streak.
        int rewardNo = GetRewardNo();
        // Stars below the streak index turn grey, the star at it turns gold and pulses, later ones
        // turn dark red; with streak 2, stars 0 and 1 are grey, 2 pulses, 3 and 4 are red.
        for (int i = 0; i < Stars.Length; i++)
        {
            if (rewardNo > i)
            {
                Stars[i].color = new Color(0.5f, 0.5f, 0.5f);
            }
            if (rewardNo == i)
            {
                Stars[i].color = new Color(0.8f, 0.61f, 0.01f);
                StarToPulse = Stars[i].gameObject;
                CanPulse = true;
                StartPulse();
            }

            if (rewardNo < i)
            {
                Stars[i].color = new Color(0.45f, 0.02f, 0.01f);
            }
        }


        ShowHideAudio.Play();
        Fade.SetActive(true);
        iTween.MoveTo(Book, iTween.Hash("position", Vector3.zero, "time", 1f));
        return 1;
    }

    public float Hide()
    {
        iTween.MoveTo(Book, iTween.Hash("position", new Vector3(0f, -845f, 0f), "time", 1f));
        ShowHideAudio.Play();
        StopPulse();

        Fade.SetActive(false);

        //#256 Calling Apprater When Close
        if (StandartAppRaterNew.Instance.CanShow("show_apprater_2"))
        {
            StandartAppRaterNew.Instance.Show("show_apprater_2");
        }
        return 1;
    }

    private void FadeOff()
    {
        Fade.SetActive(false);
    }

    /// <summary>
    /// A missing or unparsable date leaves DateTime.MinValue, so the reward counts as available;
    /// after GetReward stores today it stays unavailable until the date changes.
    /// </summary>
    public static bool CanGetDailyReward()
    {
        DateTime lastTakenDate;
        DateTime.TryParse(PlayerPrefs.GetString("LastTakenDailyReward", string.Empty), out lastTakenDate);
        return (DateTime.Now.Date.CompareTo(lastTakenDate) > 0) && lastTakenDate != DateTime.Now.Date;
    }

    public static int GetRewardNo()
    {
        DateTime lastLoginDate;
        // The default is today, so a first run neither increments nor resets; a failed parse gives
        // MinValue, whose huge gap resets the streak to 0.
        DateTime.TryParse(PlayerPrefs.GetString("LastLoginDailyReward", DateTime.Now.Date.ToString()), out lastLoginDate);
        PlayerPrefs.SetString("LastLoginDailyReward", DateTime.Now.Date.ToString());
        PlayerPrefs.Save();
        if (lastLoginDate.AddDays(1).Date == DateTime.Now.Date)
        {
            RewardNo++;
        }

        // A gap of exactly two days, e.g. last login Monday and today Wednesday, neither
        // increments nor resets, so the streak is kept.
        if (DateTime.Now.Date.Subtract(lastLoginDate).TotalDays > 2)
        {
            RewardNo = 0;
        }
        return RewardNo;
    }

    public static void GetReward()
    {
        PlayerPrefs.SetString("LastTakenDailyReward", DateTime.Now.Date.ToString());
        PlayerPrefs.Save();
    }

    #region Pulse
    public void StartPulse()
    {

        if (CanPulse)
        {
            PulseIn();
        }
    }
    private void StopPulse()
    {
        CanPulse = false;
    }
    private void PulseIn()
    {
        iTween.ScaleTo(StarToPulse, iTween.Hash("scale", Vector3.one * 1.2f, "time", .5f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "PulseOut", "oncompletetarget", this.gameObject));
    }
    public void PulseOut()
    {
        iTween.ScaleTo(StarToPulse, iTween.Hash("scale", Vector3.one, "time", .5f, "easetype", iTween.EaseType.easeOutCubic, "oncomplete", "StartPulse", "oncompletetarget", this.gameObject));
    }
    #endregion
}
