/*
 * Trades a rewarded video for a free drum spin. A click or mouse release, when the drum can spin,
 * marks the request, subscribes to the ad finish and fail events and starts the video; with the
 * video system disabled it shows a notice instead. On finish the spin is granted and clicks lock
 * for 5; a failure shows a notice. Both paths unsubscribe.
 */
using UnityEngine;
using Firebase.Analytics;


public class VideoSpinButton : MonoBehaviour {

	public DrumController drumController;
	public static bool VideoSystemEnabled = true;
	public static bool VideoLoaded = false;
	bool watched = false;

	public float Clicked ()
	{
		if (drumController.CanSpin ()) {
			watched = true;
			if (VideoSystemEnabled) {
				AddLiseners ();
				Ads.ShowRewardedVideo ();
			} else {
				PopupController.instance.ShowInfoPopup ("Coming soon.");

			}
		}
		return 5;
	}

	public void OnMouseUp(){
		if (drumController.CanSpin ()) {
			watched = true;
			if (VideoSystemEnabled) {
				AddLiseners ();
				Ads.ShowRewardedVideo ();
			} else {
				PopupController.instance.ShowInfoPopup ("Coming soon.");

			}
		}
	}

	public void VideoWatched(){
		if (watched) {
			drumController.FreeSpin ();
			Parameter[] parameters = new Parameter[]{new Parameter("soft_amount",VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()))
				,new Parameter("hard_amount",VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()))
				,new Parameter("reward_id",drumController.item+1)};
			Clicker.lockTime = 5;

			// Unsubscribing here keeps a later video's events from reaching this button again.
			RemoveLiseners ();
		}
		else{
			VideoFail ();
		}
	}
	public void VideoFail(){
		PopupController.instance.ShowInfoPopup ("Video not watched");
		RemoveLiseners ();
	}

	void AddLiseners(){
		Ads.RewardedVideoFinished += VideoWatched;
		Ads.RewardedVideoFailed += VideoFail;
	}

	void RemoveLiseners(){
		Ads.RewardedVideoFinished -= VideoWatched;
		Ads.RewardedVideoFailed -= VideoFail;
	}
}
