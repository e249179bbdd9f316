/*
 * On click, records the same preference key that NewLoader checks and, when the mission allows
 * leaving, returns to the menu scene. Depending on level, it either goes straight on or first
 * shows an interstitial whose dismissal continues the flow. Either path then shows the app rater
 * if it may show and loads the menu when the rater closes, or loads it at once. ContinueLoadingv2
 * clears the back action before loading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NavToMenu : MonoBehaviour, IClickable {
    public float Clicked() {
        // The key is saved before the exit check, so it is set even when leaving isn't allowed
        // yet.
        PlayerPrefs.SetInt("smigielko", 1);
        PlayerPrefs.Save();
        if (GameplayMissionStatus.CanExitToMenu)
        {
            // With no level-up due, an interstitial is shown first and its dismissal continues.
            if (Global.Lvl > Global.LvlShowPopup)
            {
                ContinueLoading();
            }
            else
            {
                Ads.ShowInterstitial(InterstitialDismissed);
            }
        }

        return 0;
    }

    void InterstitialDismissed() {
        ContinueLoading();
    }

    void ContinueLoadingAd() {
        if (MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>.Instance.CanShow("show_apprater_1") )
        {
            MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>.Instance.Show("show_apprater_1");
            StandartAppRaterNew.OnCloseApprater += ContinueLoadingv2;
        }
        else
        {
            ContinueLoadingv2();
        }
    }

    void ContinueLoading() {
        if (MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>.Instance.CanShow("show_apprater_1"))
        {
            MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>.Instance.Show("show_apprater_1");
            // Loading waits for the rater's close event, and the menu is loaded from that handler.
            StandartAppRaterNew.OnCloseApprater += ContinueLoadingv2;
        }
        else
        {
            ContinueLoadingv2();
        }
    }

    void ContinueLoadingv2()
    {
        SharePopup.EventForShare();
        Global.BackAction = null;
        SceneManager.LoadScene("Menu3.0");
    }

}
