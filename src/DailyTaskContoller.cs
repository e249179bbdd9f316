/*
 * Runs a three-row daily task panel: two rows reward killing a number of zombies today, and the
 * third either pays a pending bonus or opens a share popup. Init fills the kill rows from
 * Global.ZombieKilledToday, the DailyTask1DayFinish tier flag and the claim dates;
 * ButtonDailyTaskClicked pays coins, records the claim, reruns Init and recomputes the new-task
 * icon. Claims live in the Daily1 and Daily2 keys, which DailyTaskController also reads and
 * writes, so a claim made through either shows as taken in both. Show and Hide slide the book in
 * and out and switch this object's collider.
 */
using System;
using UnityEngine;

public class DailyTaskContoller : MonoBehaviour, IClickable, IPane
{
    /// <summary>
    /// Static and never saved, so a pending bonus set by TJFromDaily carries across panel instances
    /// but not across an app restart; true means nothing is pending.
    /// </summary>
    public static bool tjAwardCalimed = true;

    public MenuController menuController;
    public UpperBarcontroller upperBarcontroller;
    public DailyTask dailyTask1;
    public DailyTask dailyTask2;
    public DailyTask dailyTask3;
    public AudioSource ShowHideSound;
    public GameObject Book;
    public GameObject Fade;

    public SharePopupMenu sharePopupMenu;

    public static DailyTaskContoller instance;
    void Awake()
    {
        instance = this;
        // Reapplies the Claim label on a newly loaded panel while a bonus is still pending.
        if (!tjAwardCalimed)
            TJFromDaily();
    }

    /// <summary>
    /// When this object is clicked (its collider is on only between Show and Hide), the menu
    /// controller hides the current pane.
    /// </summary>
    public float Clicked()
	{
		menuController.HideCurrent();
        return 0f; //#97
    }
	// Use this for initialization
	void Start()
	{
        Init();
    }

    void Update()
    {
    }
    public float Show()
    {
        if (!tjAwardCalimed)
            TJFromDaily();

        GetComponent<Collider>().enabled = true;
        Fade.SetActive(true);
        iTween.MoveTo(Book, iTween.Hash("position", Vector3.zero, "time", 1f));
        ShowHideSound.Play();
        return 1f; //#97
    }

    public float Hide()
    {
        GetComponent<Collider>().enabled = false;
        ShowHideSound.Play();
        iTween.MoveTo(Book, iTween.Hash("position", new Vector3(0f, -845f, 0f), "time", 1f));
        // The fade is switched off only after the book's 1-second move has finished.
        Invoke("FadeOff", 1f);
        return 1f; //#97

    }

    /// <summary>
    /// Same slide-out as Hide but leaves the collider as it is; the share popup's back action
    /// installs this as the next back action.
    /// </summary>
    public void Hide2()
    {
        ShowHideSound.Play();
        iTween.MoveTo(Book, iTween.Hash("position", new Vector3(0f, -845f, 0f), "time", 1f));
        Invoke("FadeOff", 1f);
    }
    private void FadeOff()
    {
        Fade.SetActive(false);
    }

    /// <summary>
    /// The tier flag picks the goals: 0 gives 100 and 300 kills, any other value 300 and 1000,
    /// matching the payouts in ButtonDailyTaskClicked.
    /// </summary>
    public void Init()
    {

        if (PlayerPrefs.GetInt("DailyTask1DayFinish", 0) == 0)
        {

            dailyTask1.Name.text = "KILL 100 ZOMBIES";
            dailyTask1.Reward.text = "x1000";
            // Below the goal the row shows a truncated percentage, e.g. 57 kills gives 57%; at or
            // above it, a check mark if claimed today, else a Reward button.
            if (Global.ZombieKilledToday < 100)
            {
                dailyTask1.Progress.gameObject.SetActive(true);
                dailyTask1.Button.SetActive(false);
                dailyTask1.Check.SetActive(false);
                dailyTask1.Progress.text = (int)((Global.ZombieKilledToday / 100f) * 100f) + "%";
            }
            else
            {
                dailyTask1.Progress.gameObject.SetActive(false);
                if (Daily1RewardStatus())
                {
                    dailyTask1.Check.SetActive(true);
                    dailyTask1.Button.SetActive(false);
                }
                else
                {
                    dailyTask1.Check.SetActive(false);
                    dailyTask1.Button.SetActive(true);
                    dailyTask1.ButtonText.text = "Reward";
                }
            }

            dailyTask2.Name.text = "KILL 300 ZOMBIES";
            dailyTask2.Reward.text = "x2500";
            if (Global.ZombieKilledToday < 300)
            {
                dailyTask2.Progress.gameObject.SetActive(true);
                dailyTask2.Button.SetActive(false);
                dailyTask2.Check.SetActive(false);
                // Truncation keeps the figure under 100 until the goal is met: 299 kills gives
                // (int)99.67 = 99%.
                dailyTask2.Progress.text = (int)((Global.ZombieKilledToday / 300f) * 100f) + "%";
            }
            else
            {
                dailyTask2.Progress.gameObject.SetActive(false);
                if (Daily2RewardStatus())
                {
                    dailyTask2.Check.SetActive(true);
                    dailyTask2.Button.SetActive(false);
                }
                else
                {
                    dailyTask2.Check.SetActive(false);
                    dailyTask2.Button.SetActive(true);
                    dailyTask2.ButtonText.text = "Reward";
                }
            }
        }
        else
        {
            dailyTask1.Name.text = "KILL 300 ZOMBIES";
            dailyTask1.Reward.text = "x2500";
            if (Global.ZombieKilledToday < 300)
            {
                dailyTask1.Progress.gameObject.SetActive(true);
                dailyTask1.Button.SetActive(false);
                dailyTask1.Check.SetActive(false);
                dailyTask1.Progress.text = (int)((Global.ZombieKilledToday / 300f) * 100f) + "%";
            }
            else
            {
                dailyTask1.Progress.gameObject.SetActive(false);
                if (Daily1RewardStatus())
                {
                    dailyTask1.Check.SetActive(true);
                    dailyTask1.Button.SetActive(false);
                }
                else
                {
                    dailyTask1.Check.SetActive(false);
                    dailyTask1.Button.SetActive(true);
                    dailyTask1.ButtonText.text = "Reward";
                }
            }

            dailyTask2.Name.text = "KILL 1000 ZOMBIES";
            dailyTask2.Reward.text = "x5000";
            if (Global.ZombieKilledToday < 1000)
            {
                dailyTask2.Progress.gameObject.SetActive(true);
                dailyTask2.Button.SetActive(false);
                dailyTask2.Check.SetActive(false);
                dailyTask2.Progress.text = (int)((Global.ZombieKilledToday / 1000f) * 100f) + "%";
            }
            else
            {
                dailyTask2.Progress.gameObject.SetActive(false);
                if (Daily2RewardStatus())
                {
                    dailyTask2.Check.SetActive(true);
                    dailyTask2.Button.SetActive(false);
                }
                else
                {
                    dailyTask2.Check.SetActive(false);
                    dailyTask2.Button.SetActive(true);
                    dailyTask2.ButtonText.text = "Reward";
                }
            }
        }

    }
    /// <summary>
    /// The payout checks neither the kill count nor an earlier claim; it relies on Init showing the
    /// Reward button only for a reached goal not yet claimed today.
    /// </summary>
    public void ButtonDailyTaskClicked(int ID)
    {
        switch (ID)
        {
            // Payouts follow the tier flag: row 1 pays 1000 or 2500 coins, row 2 pays 2500 or
            // 5000.
            case 1:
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
            case 3:
                // While the day's share key is unset, a pending bonus pays (Claim), else the share
                // popup opens (Go).
                if(PlayerPrefs.GetInt("DoneTaskForDailyTask"+ System.DateTime.Now.Date.ToString(), 0) == 0)
                {
                    if (!tjAwardCalimed)
                        ClaimTjAward();
                    else
                        ShowSharePopup();
                }
                break;
            default:
                break;
        }

        // Refreshing rows and stats after every click makes a claimed row switch to its check mark
        // at once.
        Init();
        upperBarcontroller.UpdateStats();
        // The icon is cleared, then set again if any kill row in the current tier has reached its
        // goal and is unclaimed today; row 3 never sets it.
        ShowDailyTask.ShowNewIco = false;
        if (PlayerPrefs.GetInt("DailyTask1DayFinish", 0) == 0)
        {
            if (Global.ZombieKilledToday >= 100 && !Daily1RewardStatus())
            {
                ShowDailyTask.ShowNewIco = true;
            }
            if (Global.ZombieKilledToday >= 300 && !Daily2RewardStatus())
            {
                ShowDailyTask.ShowNewIco = true;
            }
        }
        else
        {
            if (Global.ZombieKilledToday >= 300 && !Daily1RewardStatus())
            {
                ShowDailyTask.ShowNewIco = true;
            }
            if (Global.ZombieKilledToday >= 1000 && !Daily2RewardStatus())
            {
                ShowDailyTask.ShowNewIco = true;
            }
        }
    }
    void ClaimTjAward()
    {
        // Paying clears the pending state and restores the Go label, so the next row 3 click opens
        // the share popup instead.
        tjAwardCalimed = true;
        VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), 5000);
        menuController.upperBarcontroller.UpdateStats();
        dailyTask3.ButtonText.text = "Go";
    }
    public void TJFromDaily()
    { 
        // Awake and Show call this again while the bonus is pending, so the Claim label survives a
        // reload of the panel.
        dailyTask3.ButtonText.text = "Claim";
        tjAwardCalimed = false;
    }
    // New Share popup function
    void ShowSharePopup()
    {
        // The handler clears itself after paying 5000, so one share pays once; the day's key then
        // blocks the case 3 bonus. The popup, shown after, puts its own handler (which also closes
        // it) in place of this one each time it opens.
        SharePopup.OnShareComplete = () =>
        {
            VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), 5000);
            menuController.upperBarcontroller.UpdateStats();
            SharePopup.OnShareComplete = null;
            PlayerPrefs.SetInt("DoneTaskForDailyTask"+ System.DateTime.Now.Date.ToString() ,1);
            PlayerPrefs.Save();
        };
        sharePopupMenu.gameObject.SetActive(true);
        // Back closes the popup and hands the back action to Hide2, which slides the panel out
        // without touching its collider.
        Global.BackAction = () =>
        {
            sharePopupMenu.gameObject.SetActive(false);
            // #97
            Global.BackAction = Hide2;
        };
    }

    public bool Daily1RewardStatus()
    {
        // Compares stored text with today's date text, so a claim lapses by itself when the date
        // changes; an unset key reads as unclaimed.
        return PlayerPrefs.GetString("Daily1", string.Empty) == DateTime.Now.Date.ToString();
    }
    public bool Daily2RewardStatus()
    {
        return PlayerPrefs.GetString("Daily2", string.Empty) == DateTime.Now.Date.ToString();
    }
    void Daily1RewardTaken()
    {
        // Records today's date as row 1's claim; Daily1RewardStatus returns true until the date
        // changes.
        PlayerPrefs.SetString("Daily1", DateTime.Now.Date.ToString());
    }
    void Daily2RewardTaken()
    {
        PlayerPrefs.SetString("Daily2", DateTime.Now.Date.ToString());
    }
}
