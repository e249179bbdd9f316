// Stands in for the ad network (rewarded videos and interstitials): there is never an ad to show, unless a test finishes the next video.
using System;
using UnityEngine;

/// <summary>
/// Rewarded videos and interstitials. There are no ads here: a rewarded video answers at once
/// through RewardedVideoFailed, and an interstitial is dismissed at once with nothing shown. Only a
/// test's own call to FinishNext makes the next rewarded video answer through RewardedVideoFinished.
/// </summary>
public static class Ads
{
	public static event Action RewardedVideoFinished;
	public static event Action RewardedVideoFailed;

	static bool finishNext;

	/// <summary>Shows a rewarded video; its listeners hear how it ended.</summary>
	public static void ShowRewardedVideo()
	{
		bool finished = finishNext;
		finishNext = false;
		Debug.Log(finished ? "[Ads] rewarded video finished" : "[Ads] no rewarded video to show");
		Action answer = finished ? RewardedVideoFinished : RewardedVideoFailed;
		if (answer != null)
			answer();
	}

	/// <summary>Shows an interstitial: none to show, so onDismissed runs at once.</summary>
	public static void ShowInterstitial(Action onDismissed)
	{
		Debug.Log("[Ads] no interstitial to show");
		if (onDismissed != null)
			onDismissed();
	}

	/// <summary>For tests only: the next rewarded video is watched to the end.</summary>
	public static void FinishNext()
	{
		finishNext = true;
	}
}
