/*
 * Tracks progress toward a free weapon that unlocks after a set number of finished missions,
 * counted among missions 0 to 9. Start counts them once, fills the map button, and may open the
 * popup at once for a matching notification. ShowPopup then picks the in-progress or complete
 * panel from that count. ClaimWeapon stores a claimed flag, so later Starts stop early. The static
 * Init and its accessors keep a separate count for callers outside this object.
 */
using UnityEngine;

public class FreeWeaponPopupController : MonoBehaviour
{
    public WeaponController weaponController;
    public GameObject InProgressPopup;
    public GameObject CompletePopup;
    public GameObject QuestOnMap;
	private static int missionsToComplete;
    private static int completed;
    private int weaponId;
    private int missionsCompleted;
    public TextMesh description;
    public TextMesh buttonText;
    public TextMesh progressText;
    public UiFill ProgressFill;
    public UiFill buttonProgressFill;
    private float fillAmount;
    public TextMesh missionAmount;
    public SpriteRenderer WeaponImage;
    public SpriteRenderer ButtonWeaponImage;
    private static bool init;

    /// <summary>
    /// Recounts from zero on each call and stops once the count reaches the target; with a target
    /// of 3 and missions 0, 2, 4 and 5 done, it stops at mission 4 with completed = 3.
    /// </summary>
    public static void Init()
    {
        completed = 0;
        missionsToComplete = FreeWeaponData.GetMissionID();
        for (int i = 0; i < 10; i++)
        {
            if (MissionData.MissionDone(i))
                completed++;
            if (completed == missionsToComplete)
                break;
        }
    }

    public static bool MissionsCompleted()
    {
        Init();
        return completed >= missionsToComplete;
    }

    /// <summary>
    /// Reads the statics as Init last left them, without recounting; a target of 5 with 3 done
    /// gives "2".
    /// </summary>
    public static string MissionsToComplete()
    {
        return (missionsToComplete - completed).ToString();
    }

    void Start ()
    {
        ClosePopup();
        QuestOnMap.SetActive(false);
        // A claimed flag of 1 or a disabled kill switch leaves both popups and the map quest
        // hidden and skips all setup below.
        if (PlayerPrefs.GetInt("FreeWeaponClaimed", 0) == 1 || !KillSwitchManager.freeWeapon)
            return;

	    QuestOnMap.SetActive (true);
	    missionsToComplete = FreeWeaponData.GetMissionID ();
	    weaponId = FreeWeaponData.GetWeaponID ();
	    // Same capped count as Init, but kept in the instance field that ShowPopup reads.
	    for (int i = 0; i < 10; i++) {
            if (MissionData.MissionDone(i))
                missionsCompleted ++;
            if (missionsCompleted == missionsToComplete)
                break;
        }
	    // 3 of 5 missions gives 0.6 here and "MISSION 3/5" below.
	    fillAmount = (float)missionsCompleted / (float)missionsToComplete;
	    progressText.text = "MISSION " + missionsCompleted + "/" + missionsToComplete;
	    missionAmount.text = "mission " + missionsCompleted + "/" + missionsToComplete;
	    // The sprite list is indexed one below the weapon id, so weapon 1 uses sprite 0.
	    ButtonWeaponImage.sprite = WeaponSpriteController.instance.weaponSprites (weaponId-1);
	    buttonProgressFill.FillPercent (fillAmount);
	    if (missionsCompleted >= missionsToComplete)
            buttonText.text = "CLAIM\nWEAPON";
	    else
		    buttonText.text = "FREE\nWEAPON";
        if (Notifications.instance != null && Notifications.instance.currentNotifId == Notifications.NotificationIDs.FreeWeapon)
            ShowPopup();
    }

    public void ShowPopup()
    {
        if (missionsCompleted >= missionsToComplete)
            ShowCompletePopup();
        else
            ShowInProgressPopup();

        // The back action closes the popup once; it clears itself first, and ClosePopup clears it
        // as well.
        Global.BackAction = () =>
        {
            Global.BackAction = null;
            ClosePopup();
        };
    }

    private void ShowInProgressPopup()
    {
        InProgressPopup.transform.localPosition = Vector3.zero;
	    ProgressFill.FillPercent (fillAmount);
        description.text = "You need to clear " + (missionsToComplete - missionsCompleted).ToString() + " more Missions\nbefore you can collect weapon";
        InProgressPopup.SetActive(true);
    }

    void ShowCompletePopup()
    {
        CompletePopup.transform.localPosition = Vector3.zero;
	    WeaponImage.sprite = WeaponSpriteController.instance.weaponSprites (weaponId-1);
        CompletePopup.SetActive(true);
    }

    public void ClosePopup()
    {
        InProgressPopup.SetActive(false);
        CompletePopup.SetActive(false);
        Global.BackAction = null;
    }

    public void ClaimWeapon()
    {
        PlayerPrefs.SetInt("FreeWeaponClaimed", 1);
		PlayerPrefs.Save ();
        GunData.GunBuy(weaponId);
        ShowWeaponPaneButton.ShowNewIco = true;
        ClosePopup();
        QuestOnMap.SetActive(false);
        // Navigation to the granted weapon waits until the app rater's close event fires.
        StandartAppRaterNew.OnCloseApprater += GoToWeaponsPage;
    }

    public void GoToWeaponsPage()
    {
        weaponController.GoToWeapon(weaponId);
    }

}
