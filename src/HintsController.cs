/*
 * Shows the grenade and medkit hints once each, remembered in PlayerPrefs flags, and hides them
 * after a delay through Invoke by method name.
 */
using UnityEngine;

public class HintsController : MonoBehaviour
{
    public GameController gameController;
    
    public GameObject GrenadeHintView;
    public GameObject MedkitHintView;

    public void GrenadeHintShow()
    {
        GrenadeHint();
    }

    private void GrenadeHint()
    {
        if (PlayerPrefs.GetInt("GrenadeHint", 0) == 0)
        {
            // Pausing is blocked and time is frozen while the hint is up; the flag is saved before
            // showing, so the hint never shows twice.
            gameController.CanPause = false;

            Time.timeScale = 0;

            PlayerPrefs.SetInt("GrenadeHint", 1);
            PlayerPrefs.Save();
            GrenadeHintView.SetActive(true);

            Invoke("GrenadeHintHide", 5);
        }
    }

    public void GrenadeHintHide()
    {
        // During the tutorial, the first hide also records the tutorialGrenade flag.
        if (MenuController.IsTutorial 
            && PlayerPrefs.GetInt( "tutorialGrenade" , 0 ) == 0 )
        {
            PlayerPrefs.SetInt( "tutorialGrenade" , 1 );
            PlayerPrefs.Save();
        }

        gameController.CanPause = true;
        GrenadeHintView.SetActive(false);
    }

    public void MedkitHintShow()
    {
        // The medkit button is unlocked on every call, even when the hint was already shown.
        MedkitButton.locked = false;

        if (PlayerPrefs.GetInt("MedkitHint", 0) == 0)
        {
            PlayerPrefs.SetInt("MedkitHint", 1);
            PlayerPrefs.Save();
            MedkitHintView.SetActive(true);

            Invoke("MedkitHintHide", 10f);
        }
    }

    public void MedkitHintHide()
    {
        MedkitHintView.SetActive(false);
    }

}
