/*
 * Configures the app-rating prompt. Init points the rater base at a remote config file and hands
 * it getters for session statistics. It also passes delegates that check for and open the rater
 * popup, and registers the analytics callback. ShowAppRaterWithoutConditions opens the popup
 * without that check.
 */
using System;
using UnityEngine;

public class StandartAppRaterNew : MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>
{
    public static System.Action OnCloseApprater;
    public static bool raterEnabled = false;

	public override void Init()
	{
	    string remoteConfigUrl =
	            "https://cdn.example/game-content/balance/and/config/AppRaterJson_1.5.txt";

	    // The literal text "null" is treated like an empty address and skips the override.
	    if (!string.IsNullOrEmpty(remoteConfigUrl) && remoteConfigUrl != "null")
        {
        	SetConfigUrlOverride(remoteConfigUrl);
        }
		Init(
			() => MIVEFEN.Rater.Example.SessionInfo.Session
			, () => MIVEFEN.Rater.Example.SessionInfo.GameCounter
			, () => MIVEFEN.Rater.Example.SessionInfo.GameBalance
			, () => MIVEFEN.Rater.Example.SessionInfo.WonInARow
			,
			() => CanShowRaterWindow()
			,
			() => ShowRaterWindow()
		);

		SetAnalyticsAction(ReportToAnalytics);
	}

    private bool CanShowRaterWindow()
    {
        if (PopupController.instance == null)
        {
            return false;
        }
        // newRaterON selects which window must exist: AppRater when it is false, newRater when it
        // is true.
        if (!PopupController.instance.newRaterON)
        {
            return PopupController.instance != null && PopupController.instance.AppRater != null;
        }
        else
        {
            return PopupController.instance != null && PopupController.instance.newRater != null;
        }
    }

	private void ShowRaterWindow()
	{
		PopupController.instance.ShowAppRater();
	}


	public static void ShowAppRaterWithoutConditions()
	{
		PopupController.instance.ShowAppRater();
	}

    private void ReportToAnalytics(string category, string action)
	{
	}

}
