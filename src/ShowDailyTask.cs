/*
 * Menu button that opens the daily task pane and shows a "new" marker while an earned daily reward
 * is unclaimed. The flag is stored in PlayerPrefs, and setting it saves and runs ShowNewIcoAction
 * so the marker follows the flag. Start clears the flag, then sets it again if today's kill count
 * reaches a reward whose status is false. Before DailyTask1DayFinish is set the thresholds are 100
 * and 300; after it is set they are 300 and 1000.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using System;

public class ShowDailyTask : MonoBehaviour, IClickable
{
    public MenuController menuController;
    public DailyTaskContoller dailyTaskContoller;
    public GameObject NewIco;
    public static Action ShowNewIcoAction;

    public static bool ShowNewIco
    {
        get
        {
            return PlayerPrefs.GetInt("DailyTaskShowNewIco", 0) == 1;
        }
        set
        {
            if (value)
            {
                PlayerPrefs.SetInt("DailyTaskShowNewIco", 1);
            }
            else
            {
                PlayerPrefs.SetInt("DailyTaskShowNewIco", 0);
            }
            if (ShowNewIcoAction != null)
            {
                ShowNewIcoAction();
            }
            PlayerPrefs.Save();
        }
    }

    void Start()
    {
        // Nulling first drops any handler left by an earlier instance, so only this button's
        // marker reacts.
        ShowNewIcoAction = null;
        ShowNewIcoAction += () =>
        {
            NewIco.SetActive(ShowNewIco);
        };
        // The flag is cleared on every Start so it reflects only today's counts. The setter also
        // hides the marker through the action.
        ShowNewIco = false;

        if (PlayerPrefs.GetInt("DailyTask1DayFinish", 0) == 0)
        {
            // For example, 350 kills on the first day with reward 1 claimed and reward 2 unclaimed
            // skips this check but passes the next.
            if (Global.ZombieKilledToday >= 100 && !dailyTaskContoller.Daily1RewardStatus())
            {
                ShowNewIco = true;
            }
            if (Global.ZombieKilledToday >= 300 && !dailyTaskContoller.Daily2RewardStatus())
            {
                ShowNewIco = true;
            }
        }
        else
        {
            if (Global.ZombieKilledToday >= 300 && !dailyTaskContoller.Daily1RewardStatus())
            {
                ShowNewIco = true;
            }
            if (Global.ZombieKilledToday >= 1000 && !dailyTaskContoller.Daily2RewardStatus())
            {
                ShowNewIco = true;
            }
        }

        if (NewIco != null)
        {
            NewIco.SetActive(ShowNewIco);

        }
    }

    /// <summary>
    /// Refreshes the marker from the stored flag, then opens the pane. The flag itself is not
    /// changed here.
    /// </summary>
    public float Clicked()
    {
        NewIco.SetActive(ShowNewIco);
        menuController.ShowDailyTask();
        return 0;
    }
}
