/*
 * Menu button for the weapon pane whose "new" marker follows a PlayerPrefs flag. Start shows the
 * marker if the flag is set. A click clears and saves the flag, hides the marker and opens the
 * pane.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class ShowWeaponPaneButton : MonoBehaviour, IClickable
{
    public MenuController menuController;
    public GameObject NewIco;

    /// <summary>
    /// The setter only writes and saves. Setting the flag from elsewhere therefore shows the marker
    /// only at this button's next Start.
    /// </summary>
    public static bool ShowNewIco
    {
        get
        {
            return PlayerPrefs.GetInt("WeaponShowNewIco", 0) == 1;
        }
        set
        {
            if (value)
            {
                PlayerPrefs.SetInt("WeaponShowNewIco", 1);
            }
            else
            {
                PlayerPrefs.SetInt("WeaponShowNewIco", 0);
            }
            PlayerPrefs.Save();
        }
    }

    void Start()
    {
        NewIco.SetActive(ShowNewIco);
    }

    public float Clicked()
    {
        ShowNewIco = false;
        NewIco.SetActive(ShowNewIco);
        menuController.ShowWeaponPane();
        return 0;
    }
}
