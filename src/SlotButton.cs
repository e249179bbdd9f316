/*
 * Menu button for the slot pane with a "new" marker stored in PlayerPrefs under SlotShowNewIco.
 * The setter saves the flag and runs ShowNewIcoAction. Start shows the marker and installs that
 * action by plain assignment, so only the most recently started button updates. Clicking opens the
 * pane and leaves the flag untouched.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using System;

public class SlotButton : MonoBehaviour, IClickable
{
    public MenuController menuController;
    public GameObject NewIco;

    public static Action ShowNewIcoAction;

    public static bool ShowNewIco
    {
        get
        {
            return PlayerPrefs.GetInt("SlotShowNewIco", 0) == 1;
        }
        set
        {
            if (value)
            {
                PlayerPrefs.SetInt("SlotShowNewIco", 1);
            }
            else
            {
                PlayerPrefs.SetInt("SlotShowNewIco", 0);
            }
            if (ShowNewIcoAction != null)
            {
                ShowNewIcoAction();
            }
            PlayerPrefs.Save();
        }
    }

    void Start()
    {
        if (NewIco != null)
        {
            NewIco.SetActive(ShowNewIco);
        }
        // Assignment replaces any earlier handler. The null check covers buttons set up without a
        // marker object.
        ShowNewIcoAction = () =>
        {
            if (NewIco != null)
            {
                NewIco.SetActive(ShowNewIco);
            }
        };
    }

    public float Clicked()
    {
        menuController.ShowSlotPane();
        return 0;
    }
}
