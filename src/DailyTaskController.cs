/*
 * Drives the kill-count daily tasks shown as two Task rows with fill bars, using the same tier
 * flag and Daily1/Daily2 claim keys as DailyTaskContoller. Init sets each row's fill ratio, label
 * and claim button; ButtonDailyTaskClicked pays coins, records the claim and counts claims,
 * switching both controllers to the higher tier after two. DailyTaskButton forwards its clicks
 * here by ID.
 */
using UnityEngine;
using System;

public class DailyTaskController : MonoBehaviour
{

    public Task dailyTask1;
    public Task dailyTask2;
    public UpperBarcontroller upperBarcontroller;
    public GameObject newIco;
    public static DailyTaskController instance;
    public GameObject button1;
    public GameObject button2;

    /// <summary>
    /// Static and never saved or reset in this class, so it counts claims across instances for one
    /// app run and starts again from 0 after a restart.
    /// </summary>
    private static int dayliesCompleted = 0;
    public void Init()
    {

        if (PlayerPrefs.GetInt("DailyTask1DayFinish", 0) == 0)
        {
            // Ratios are not clamped here: 450 kills passes 1.5 to the 300-kill fill.
            dailyTask1.Fill.FillPercent(Global.ZombieKilledToday / 100f);
            dailyTask2.Fill.FillPercent(Global.ZombieKilledToday / 300f);

            dailyTask1.Name.text = "消灭100个僵尸";
            // The claim button shows only when the goal is reached and the row has not been
            // claimed today.
            if (Global.ZombieKilledToday < 100)
            {
                dailyTask1.Button.SetActive(false);
            }
            else
            {
                if (Daily1RewardStatus())
                {
                    dailyTask1.Button.SetActive(false);
                }
                else
                {
                    dailyTask1.Button.SetActive(true);
                }
            }

            dailyTask2.Name.text = "消灭300个僵尸";
            if (Global.ZombieKilledToday < 300)
            {
                dailyTask2.Button.SetActive(false);
            }
            else
            {
                if (Daily2RewardStatus())
                {
                    dailyTask2.Button.SetActive(false);
                }
                else
                {
                    dailyTask2.Button.SetActive(true);
                }
            }
        }
        else
        {
            dailyTask1.Fill.FillPercent(Global.ZombieKilledToday / 300f);
            dailyTask2.Fill.FillPercent(Global.ZombieKilledToday / 1000f);
            dailyTask1.Name.text = "消灭300个僵尸";
            if (Global.ZombieKilledToday < 300)
            {
                dailyTask1.Button.SetActive(false);
            }
            else
            {
                if (Daily1RewardStatus())
                {
                    dailyTask1.Button.SetActive(false);
                }
                else
                {
                    dailyTask1.Button.SetActive(true);
                }
            }
            dailyTask2.Name.text = "消灭1000个僵尸";
            if (Global.ZombieKilledToday < 1000)
            {
                dailyTask2.Button.SetActive(false);
            }
            else
            {
                if (Daily2RewardStatus())
                {
                    dailyTask2.Button.SetActive(false);
                }
                else
                {
                    dailyTask2.Button.SetActive(true);
                }
            }
        }

    }
    // Use this for initialization
    void Start()
    {
        Init();
        // instance is assigned only here, after Init, so it stays null until this component's
        // Start has run.
        instance = this;
    }

    public void ButtonDailyTaskClicked(int ID)
    {
        switch (ID)
        {
            case 1:
                // Tier 0 pays 1000 for row 1 and 2500 for row 2; the higher tier pays 2500 and
                // 5000.
                if (PlayerPrefs.GetInt("DailyTask1DayFinish", 0) == 0)
                {
                    VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), 1000);
                }
                else
                {
                    VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), 2500);
                }

                Daily1RewardTaken();
                break;
            case 2:
                if (PlayerPrefs.GetInt("DailyTask1DayFinish", 0) == 0)
                {
                    VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), 2500);
                }
                else
                {
                    VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), 5000);
                }

                Daily2RewardTaken();

                break;
            default:
                break;
        }


        // Every call counts, including an ID that paid nothing.
        dayliesCompleted++;

        // Two claims, e.g. row 1 then row 2, set the tier flag; Init then shows the 300 and 1000
        // goals, but neither row offers a button again that day, because Daily1 and Daily2 still
        // hold today's date.
        if (dayliesCompleted >= 2)
        {
            PlayerPrefs.SetInt("DailyTask1DayFinish", 1);
        }

        Init();
        upperBarcontroller.UpdateStats();
    }

    public bool Daily1RewardStatus()
    {
        // A claim lapses when the date text changes; an unset key reads as unclaimed.
        return PlayerPrefs.GetString("Daily1", string.Empty) == DateTime.Now.Date.ToString();
    }
    public bool Daily2RewardStatus()
    {
        return PlayerPrefs.GetString("Daily2", string.Empty) == DateTime.Now.Date.ToString();
    }
    void Daily1RewardTaken()
    {
        PlayerPrefs.SetString("Daily1", DateTime.Now.Date.ToString());
    }
    void Daily2RewardTaken()
    {
        PlayerPrefs.SetString("Daily2", DateTime.Now.Date.ToString());
    }
}
