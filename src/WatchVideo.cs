/*
 * Handles a click that offers a rewarded video. When the video system is enabled, the click
 * subscribes to the ad finish and fail events and shows the video; otherwise it shows a
 * coming-soon popup. On finish, a pending one-shot VideoWatchedAction is run and cleared, or else
 * 2 gold coins are added and the stats bar is refreshed. Both finish and failure unsubscribe the
 * handlers. Awake shows the object only when KillSwitchManager.summary is true and stores it as
 * the static instance.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;

public class WatchVideo : MonoBehaviour, IClickable
{
    public MenuController menuController;

    public static bool VideoLoaded;
    public static bool VideoSystemEnabled = true;
    public static WatchVideo instance;
    public static Action VideoWatchedAction;

    bool watched;

    void Awake()
    {
        gameObject.SetActive(KillSwitchManager.summary);
        instance = this;
    }

    public float Clicked()
    {
        watched = true;
        if (VideoSystemEnabled)
        {
            AddLiseners();
            Ads.ShowRewardedVideo();
        }
        else
        {
            menuController.popupController.ShowInfoPopup("Coming soon.");
        }
        return 0f;
    }



    public void VideoWatched()
    {
        // Only Clicked sets watched, and nothing here sets it back, so a finish event with no
        // earlier click is handled as a failure.
        if (watched)
        {
            int toGet = 2;
            if (VideoWatchedAction != null)
            {
                VideoWatchedAction.Invoke();
                VideoWatchedAction = null;
            }
            else
            {
                VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.GoldCoins.ToString(), toGet);
                menuController.upperBarcontroller.UpdateStats();
            }
            RemoveLiseners();
        }
        else
        {
            VideoFail();
        }
    }

    public void VideoFail()
    {
        PopupController.instance.ShowInfoPopup("Video not watched");
        RemoveLiseners();
    }

    void AddLiseners()
    {
        Ads.RewardedVideoFinished += VideoWatched;
        Ads.RewardedVideoFailed += VideoFail;
    }

    void RemoveLiseners()
    {
        Ads.RewardedVideoFinished -= VideoWatched;
        Ads.RewardedVideoFailed -= VideoFail;
    }
}
