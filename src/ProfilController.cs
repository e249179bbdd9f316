/*
 * A profile pane with two book halves that slide in and out, a stats page and an achievements
 * page. Show refreshes every label from Global and reapplies the current tab. SwitchEnum changes
 * the tab, and EnumUpdate hides both pages, shows the selected one and animates the two tab icons
 * with iTween. While enabled, the pane follows ProfilButton.ShowNewIcoAction to keep its own new
 * marker in step.
 */
using UnityEngine;

public class ProfilController : MonoBehaviour, IPane
{
	public MenuController menuController;

	public GameObject LeftBook;
	public GameObject RightBook;

    public GameObject Profil;
	public GameObject Achievements;

	public GameObject ProfilIco;
	public GameObject AchievementsIco;

    public UiFill LvlBar;
	public TextMesh Lv;
	public TextMesh Exp;

	public TextMesh Missions;
	public TextMesh MissionsS;
	public TextMesh MissionsA;
	public TextMesh MissionsB;
	public TextMesh MissionsC;
	public TextMesh MissionsD;

	public TextMesh Kills;
	public TextMesh Headshots;
	public TextMesh CriticalHits;

	public GameObject Fade;
	public GameObject NewIco;

    public ProfilEnum profilEnum;

    public AudioSource ShowHideAudio;

    /// <summary>
    /// Static, so one value is shared by all instances: true after Show, false after Hide.
    /// </summary>
    private static bool playerwindow;

	void OnEnable()
	{
		ProfilButton.ShowNewIcoAction += ShowNewIcoAction;
	}
	
	void OnDisable()
	{
		ProfilButton.ShowNewIcoAction -= ShowNewIcoAction;
	}

	void ShowNewIcoAction()
	{
			NewIco.SetActive (ProfilButton.ShowNewIco);
	}

    public void SwitchEnum(ProfilEnum profilenum)
    {
        profilEnum = profilenum;
        EnumUpdate();
    }



    /// <summary>
    /// ProfilIco is first tweened back to full size and opacity; a tab value that matches neither
    /// case leaves both pages hidden with that reset state.
    /// </summary>
    void EnumUpdate()
    {
		iTween.ScaleTo (ProfilIco, iTween.Hash ("scale", Vector3.one, "time", 1f));
		iTween.FadeTo (ProfilIco, iTween.Hash ("alpha", 1f, "time", 0.5f));

		Profil.SetActive(false);
		Achievements.SetActive (false);

        // The selected tab's icon grows to 1.25 times its size and stays opaque, while the other
        // returns to scale 1 at half alpha.
        switch (profilEnum)
        {
            case ProfilEnum.PROFIL:
				Profil.SetActive(true);
				iTween.ScaleTo (ProfilIco, iTween.Hash ("scale", Vector3.one *1.25f, "time", 1f));
				iTween.FadeTo (ProfilIco, iTween.Hash ("alpha", 1f, "time", 0.5f));
			
				iTween.ScaleTo (AchievementsIco, iTween.Hash ("scale", Vector3.one, "time", 1f));
				iTween.FadeTo (AchievementsIco, iTween.Hash ("alpha", 0.5f, "time", 0.5f));
                break;
			
            case ProfilEnum.ACHIEVEMENTS:
                Achievements.SetActive(true);
				iTween.ScaleTo (ProfilIco, iTween.Hash ("scale", Vector3.one, "time", 1f));
				iTween.FadeTo (ProfilIco, iTween.Hash ("alpha", 0.5f, "time", 0.5f));

				iTween.ScaleTo (AchievementsIco, iTween.Hash ("scale", Vector3.one *1.25f, "time", 1f));
				iTween.FadeTo (AchievementsIco, iTween.Hash ("alpha", 1f, "time", 0.5f));

				break;
               
        }
    }

    public void UpdateStats()
    {
        Lv.text = "Lv. " + Global.Lvl.ToString();
        // Shown progress is ExpForNextLv minus (ExpToLvlUp - Exp); for example, 100 needed,
        // ExpToLvlUp 250 and Exp 220 give 100 - 30 = 70, shown as 70/100.
        Exp.text = (Global.ExpForNextLv() - (Global.ExpToLvlUp - Global.Exp)).ToString() + "/" + Global.ExpForNextLv().ToString(); ;
		// Casting to float before dividing avoids integer division, so the example gives a fill of
		// 0.7 instead of 0.
		LvlBar.FillPercent((float)(Global.ExpForNextLv() - (Global.ExpToLvlUp - Global.Exp))/Global.ExpForNextLv());

        Missions.text = Global.MissionDone.ToString();
        MissionsS.text = Global.MissionSDone.ToString();
        MissionsA.text = Global.MissionADone.ToString();
        MissionsB.text = Global.MissionBDone.ToString();
        MissionsC.text = Global.MissionCDone.ToString();
        MissionsD.text = Global.MissionDDone.ToString();
        Kills.text = Global.ZombieKilledTotal.ToString();
        Headshots.text = Global.Headshots.ToString();
        CriticalHits.text = Global.CriticalHits.ToString();
    }

    public float Show()
    {
        playerwindow = true;

        ShowHideAudio.Play();
        // Slides the left book to x = -280 and the right book to zero, each adjusted for its side
        // by UIFloatingElement, over one second.
        iTween.MoveTo(LeftBook, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(-280, 0, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), "time", 1f));
        iTween.MoveTo(RightBook, iTween.Hash("position", UIFloatingElement.AdjustPosition(Vector3.zero, UIFloatingElement.UIFloatSide.Right, UIFloatingElement.UIFloatType.Relative), "time", 1f));
        Fade.SetActive(true);

        // Stats and tab are refreshed on every Show, so values that changed while the pane was
        // hidden appear at once.
        UpdateStats();
        EnumUpdate();

		NewIco.SetActive (ProfilButton.ShowNewIco);

        return 0;
    }

    public float Hide()
    {
        playerwindow = false;

        ShowHideAudio.Play();
        // Moves the books out to x = -550 and 800, past the positions Show uses.
        iTween.MoveTo(LeftBook, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(-550, 0, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), "time", 1f));
        iTween.MoveTo(RightBook, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(800, 0, 0), UIFloatingElement.UIFloatSide.Right, UIFloatingElement.UIFloatType.Relative), "time", 1f));
        Fade.SetActive(false);

        return 0;
    }

}
