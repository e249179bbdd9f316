/*
 * Shows a "new" marker on the profile button, driven by a flag kept in PlayerPrefs. Setting
 * ShowNewIco saves the flag at once and calls every ShowNewIcoAction subscriber, so each enabled
 * button and profile pane refreshes its icon.
 */
using System;
using UnityEngine;

public class ProfilButton : MonoBehaviour, IClickable
{
	public MenuController menuController;

	public GameObject NewIco;

	public static Action ShowNewIcoAction;

	public static bool ShowNewIco
	{
		get {
			return PlayerPrefs.GetInt ("ProfilShowNewIco", 0) == 1;
		} set {
			if (value)
				PlayerPrefs.SetInt ("ProfilShowNewIco", 1);
			else
				PlayerPrefs.SetInt ("ProfilShowNewIco", 0);
			PlayerPrefs.Save ();
			if (ShowNewIcoAction != null) {
				ShowNewIcoAction ();
			}
		}
	}

	void Start()
	{
		// Recomputed on each Start from pending achievements; the setter's notification also
		// reaches this button, because OnEnable has already subscribed it.
		ShowNewIco = AchievementData.AnyAchievementToTake ();
        if (NewIco != null)
        {
            NewIco.SetActive(ShowNewIco);
        }
	}

    public float Clicked()
    {
        NewIco.SetActive(ShowNewIco);
        menuController.ShowProfilPane();
        return 0;
    }

	void OnEnable()
	{
		ShowNewIcoAction += ShowIconAction;
	}

	void OnDisable()
	{
		ShowNewIcoAction -= ShowIconAction;
	}

	void ShowIconAction()
	{
        if (NewIco != null)
        {
            NewIco.SetActive(ShowNewIco);
        }
	}

}
