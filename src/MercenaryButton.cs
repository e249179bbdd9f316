/*
 * Mercenary menu button whose "new" badge flag persists in PlayerPrefs, so a flag set by the menu
 * survives restarts. Clicking clears the badge and opens the mercenary pane.
 */
using UnityEngine;

public class MercenaryButton : MonoBehaviour, IClickable
{
	public MenuController menuController;
	public GameObject NewIco;

	public static bool ShowNewIco
	{
		set
		{
			if (value == true)
			{
				// Saved immediately on every set.
				PlayerPrefs.SetInt("MercenaryShowNewIco", 1);
			}
			else
			{
				PlayerPrefs.SetInt("MercenaryShowNewIco", 0);
			}
			PlayerPrefs.Save();

		}
		get
		{
			return PlayerPrefs.GetInt("MercenaryShowNewIco", 0) == 1 ? true : false;
		}
	}

	private void Start()
	{
		if (NewIco != null) NewIco.SetActive(ShowNewIco);
	}

	public float Clicked()
	{
		ShowNewIco = false;
		if (NewIco != null) NewIco.SetActive(ShowNewIco);
		menuController.ShowMercenaryPane();
		return 0f;
	}
}
