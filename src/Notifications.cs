/*
 * Schedules the game's local reminder notifications when the app is paused or quits, and removes
 * all of them on launch and on resume. Start makes this object the shared instance, keeps it
 * across scenes, sets up the base class and clears pending notices. Only after that does the
 * initialized flag let pause and quit events act. Set runs each scheduler in turn. Each one works
 * out a fire time from saved progress and the clock and passes it to CreateNotification, which
 * drops night times and sends the rest on the single default channel with a weekly repeat.
 */
using UnityEngine;
using MIVEFEN.Notifications;
using System;
using MIVEFEN.Notifications.Internal;
using System.Collections.Generic;

public class Notifications : MIVEFEN.Notifications.Internal.NotificationsBase<Notifications>
{
    public static Notifications instance;
    public int currentNotifId;
    bool initialized = false;
    static readonly string defaultChannelId = "defaultChannel";
    static readonly int targetHour = 17;

    static readonly string defaultTitle = "Apocalypse Now!";
    static readonly string defaultMessage = "Humanity in Danger!";

    void Start()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);

        InitInternal(true);
        // Notices left from the last session are cleared, since the next pause or quit schedules
        // them again.
        RemoveAll(true);

        initialized = true;
    }

    /// <summary>
    /// Each scheduler uses its own fixed id (1 to 5), so rescheduling replaces the earlier notice
    /// of the same kind. With the player's notifications option off, none is scheduled.
    /// </summary>
    void Set()
    {
        if (!Global.Notyfication) return;
        SetDailyNotification();
        SetSlotsNotification();
        SetDailyTaskNotification();
        SpecialPackNotification();

        FreeWeaponNotification();

        currentNotifId = GetCurrentStartNotifId();
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (initialized)
        {
            // Going to the background schedules the notices and coming back removes them all, so
            // none fire while the game is open.
            if (pauseStatus)
            {
                Set();
            }
            else
            {
                RemoveAll(true);
            }
        }
    }

    void OnApplicationQuit()
    {
        if (initialized)
        {
            Set();
        }
    }

    /// <summary>
    /// NearestDay can return a time earlier today (difference 0), which gives a negative span, and
    /// any time less than four hours away is pushed one week. Example: on a Monday at 15:00, asking
    /// for Monday at 17 gives 2 hours, so the notice goes to the next Monday at 17:00.
    /// </summary>
    void CreateNotificationNextWeekday(DayOfWeek day, int hour, int id = 0)
    {
        DateTime nextNotifTime = NearestDay(day, hour);
        if ((nextNotifTime - DateTime.Now).TotalHours < 4)
        {
            nextNotifTime = nextNotifTime.AddDays(7);
        }
        CreateNotification(nextNotifTime, defaultTitle, defaultMessage, id);
    }

    void CreateNotification(DateTime date, string title, string message, int id = 0)
    {
        // Only hours 8 to 20 get through: 7:59 and 21:00 are both dropped, and the notice is
        // simply not scheduled.
        if (date.Hour >= 21 || date.Hour <= 7)
        {
            return;
        }
        // MillisToRepeat is one week, 1000·60·60·24·7 = 604,800,000 ms, computed as long because
        // of the cast on the first factor.
        SetNotification(new MIVEFEN.Notifications.Notification(id, GetChannel(defaultChannelId))
        {
            Status = title,
            Title = title,
            Content = message,
            TimeToFire = date,
            MillisToRepeat = (long)1000 * 60 * 60 * 24 * 7
        });
    }

    DateTime NearestDay(DayOfWeek dayOfWeek, int hour)
    {
        DateTime inputDate = System.DateTime.Now;
        // Adding 7 before the modulo keeps the difference between 0 and 6. Sunday (0) to Saturday
        // (6) gives 6, Wednesday (3) to Friday (5) gives 2, and the same day gives 0.
        var dayDifference = ((int)dayOfWeek - (int)inputDate.DayOfWeek + 7) % 7;
        DateTime targetDay = inputDate.AddDays(dayDifference);
        // Keeps the date and Kind of the target day but uses the given hour and sets minutes and
        // seconds to zero.
        return new DateTime(targetDay.Year, targetDay.Month, targetDay.Day, hour, 0, 0, 0, targetDay.Kind);
    }

    /// <summary>
    /// Builds the single channel that every notification here is posted to: low importance, with
    /// vibration but no sound.
    /// </summary>
    protected override void InitChannels()
    {
        NotificationChannel channel = new NotificationChannel(defaultChannelId);
        channel.DisplayName = "Basic notifications";
        channel.Description = "All of the notifications";
        channel.Importance = NotificationChannel.ChannelImportance.Low;
        channel.VibrationEnabled = true;
        channel.SoundEnabled = false;

        channels = new List<NotificationChannel>()
        {
           channel,
        };
    }

    void SetDailyNotification()
    {
        DateTime newTime;
        // If the reward can already be taken, the reminder is set one hour ahead; otherwise it is
        // set for 11:00 the next day. From 20:00 on, the one-hour time lands at 21 or later and
        // CreateNotification drops it.
        if (DailyRewardController.CanGetDailyReward())
            newTime = DateTime.Now.AddHours(1);
        else
            newTime = DateTime.Now.Date.AddDays(1).AddHours(11);

        CreateNotification(newTime, "Zombie: Best Free Shooter Game", "Daily reward is ready! Login and collect it NOW!", 1);
    }

    void SetSlotsNotification()
    {
        DateTime newTime;
        // The free spin reminder is set for today only if none of the three saved drum values
        // equals today's date text and it is before 19:00. Before 9:00 that means 10:00 today;
        // later it means one hour ahead, which lands at 19:59 at the latest. Otherwise the
        // reminder goes to 10:00 tomorrow.
        if (PlayerPrefs.GetString("Drum1", string.Empty) != DateTime.Now.Date.ToString()
            && PlayerPrefs.GetString("Drum2", string.Empty) != DateTime.Now.Date.ToString()
            && PlayerPrefs.GetString("Drum3", string.Empty) != DateTime.Now.Date.ToString()
            && DateTime.Now.Hour < 19)
        {
            if (DateTime.Now.Hour < 9)
            {
                newTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 10, 0, 0);
            }
            else
            {
                newTime = DateTime.Now.AddHours(1);
            }


        }
        else
        {
            newTime = DateTime.Now.Date.AddDays(1).AddHours(10);
        }

        CreateNotification(newTime, "Zombie: Best Free Shooter Game", "Test your luck. FREE SPIN is ready", 2);
    }

    void SetDailyTaskNotification()
    {
        DateTime newTime = DateTime.Now;
        bool needToSet = false;
        // Two cases lead to a reminder: the flag is 0 with at most 300 kills today, or the flag is
        // set with at most 1000 kills. Either way it fires at 19:00 if it is now before 18:00,
        // else one hour ahead. In every other case no notice with id 3 is made.
        if (PlayerPrefs.GetInt("DailyTask1DayFinish", 0) == 0)
        {
            if (Global.ZombieKilledToday <= 300)
            {
                if (DateTime.Now.Hour < 18)
                {
                    newTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 19, 0, 0);
                }
                else
                {
                    newTime = DateTime.Now.AddHours(1);
                }

                needToSet = true;
            }
        }
        else if (Global.ZombieKilledToday <= 1000)
        {
            if (DateTime.Now.Hour < 18)
            {
                newTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 19, 0, 0);
            }
            else
            {
                newTime = DateTime.Now.AddHours(1);
            }

            needToSet = true;
        }

        if (needToSet)
        {
            CreateNotification(newTime, "Zombie: Best Free Shooter Game", "Finish task and collect REWARD!", 3);
        }
    }

    void FreeWeaponNotification()
    {
        // Nothing is scheduled once the weapon has been claimed, or while the kill switch has the
        // offer turned off.
        if (PlayerPrefs.GetInt("FreeWeaponClaimed", 0) == 1 || !KillSwitchManager.freeWeapon)
        {
            return;
        }

        DateTime newTime = DateTime.Now;
        // Finished missions get a notice one minute ahead and unfinished ones get it two hours
        // ahead, and SetDateOfNotif moves both into the 12 to 21 window.
        if (FreeWeaponPopupController.MissionsCompleted())
        {
            newTime = SetDateOfNotif(21, 12, DateTime.Now.AddMinutes(1));
            if (newTime > DateTime.Now)
            {
                CreateNotification(newTime, "Zombie: Best Free Shooter Game", "Mission Complete. You can claim new weapon FOR FREE", 4);
            }

        }
        else
        {
            newTime = SetDateOfNotif(21, 12, DateTime.Now.AddHours(2));
            if (newTime > DateTime.Now)
            {
                CreateNotification(newTime, "Zombie: Best Free Shooter Game", "Finish " + FreeWeaponPopupController.MissionsToComplete() + " more missions to get new weapon FOR FREE!", 4);
            }
        }
    }

    void SpecialPackNotification()
    {
        // This runs only when a special pack exists. The fire time comes from the active pack's
        // GetNotificationTime(1), and a time already past is skipped.
        if (SpecialPack.specialPacks.Count > 0)
        {
            DateTime newTime = SpecialPack.GetActiveSpecialPack().GetEndTime();

            newTime = SpecialPack.GetActiveSpecialPack().GetNotificationTime(1);
            if (newTime > DateTime.Now)
                CreateNotification(newTime, "Zombie: Best Free Shooter Game", "Special Pack - One hour remaining!", 5);
        }
    }

    /// <summary>
    /// Pushes a time into the hours from minHour up to maxHour. At or after maxHour it becomes
    /// minHour on the next day, and before minHour it becomes minHour on the same day. With 21 and
    /// 12: 22:10 becomes 12:00 tomorrow, 09:30 becomes 12:00 today, and 15:40 stays as it is.
    /// </summary>
    DateTime SetDateOfNotif(int maxHour, int minHour, DateTime notifFireDate)
    {
        DateTime newNotifTime = notifFireDate;

        if (newNotifTime.Hour >= maxHour)
        {
            newNotifTime = newNotifTime.Date.AddDays(1).AddHours(minHour);
        }
        else if (newNotifTime.Hour < minHour)
        {
            newNotifTime = new DateTime(newNotifTime.Year, newNotifTime.Month, newNotifTime.Day, minHour, 0, 0);
        }
        return newNotifTime;
    }
}
