/*
 * Clicking records the rating in PopupController, triggers the rater's HighAction and opens the
 * store page through GoRate; when the app later resumes with RateGame set, the thanks window
 * appears.
 */
using System;
using MIVEFEN.Rater;
using MIVEFEN.Rater.Standard;
using UnityEngine;

public class RateAppButton : MonoBehaviour, IClickable
{
    public PopupController popupController;

	/// <summary>
	/// Static and replaceable; Clicked skips it when it is null.
	/// </summary>
	public static Action GoRate = () => Application.OpenURL("market://details?id=com.syrivex.and.zombie_shooting_game");

	public float Clicked()
	{
        PopupController.instance.RateGame = true;
        StandartAppRaterNew.Instance.HighAction();

		if (GoRate != null)
		{
			GoRate();
		}
		
        return 0;
    } 
  

    void OnApplicationPause(bool pauseStatus)
    {
        if (PopupController.instance.RateGame)
        {
            // Runs on every resume once RateGame is true, not only the first resume after rating.
            if (pauseStatus == false)
            {
                PopupController.instance.ShowRaterThanks();
            }
            
        }
    }
}
