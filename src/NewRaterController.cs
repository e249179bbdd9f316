/*
 * Drives a rating prompt with three windows: the main choice, a feedback form and a claim screen,
 * all showing the soft and hard coin rewards read at Start. Choosing stars or sending feedback
 * reports the outcome to the standard rater, adds both rewards, refreshes the upper bar and swaps
 * to the claim window. Each window change installs a Global.BackAction that hides the window now
 * open. CloseRater hides all three and clears the back action.
 */
using UnityEngine;
using UnityEngine.Events;


public class NewRaterController : MonoBehaviour {

    public GameObject MainWindow;
    public GameObject FeedWindow;
    public GameObject ClaimWindow;
    public TextMesh  giftSoftTextMain;
    public TextMesh  giftSoftTextClaim;
    public TextMesh  giftHardTextMain;
    public TextMesh  giftHardTextClaim;
    public TMPro.TextMeshProUGUI feedbackText;
    private bool claimed;

    private string mailAddress;
    private string mailSubject = "zombie_shooting_game_feedback";
    private string mailMessage;
    /// <summary>
    /// The 100 defaults are replaced in Start by the rater controller's reward settings.
    /// </summary>
    private int hardAmount = 100;
    private int softAmount = 100;
	// Use this for initialization
	void Start () {

        hardAmount = MIVEFEN.Rater.Controller.AppRaterController.RateRewardHard;
        softAmount = MIVEFEN.Rater.Controller.AppRaterController.RateRewardSoft;

        SetGiftText();
    }

    public void MainSend()
    {
        MainWindow.SetActive(false);
        FeedWindow.SetActive(true);
        // Back from the feedback form only hides it. The main window was already hidden, so no
        // window is left showing.
        Global.BackAction = () =>
        {
            FeedWindow.SetActive(false);
            return;
        };
    }
    public void MainStars()
    {
        MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>.Instance.HighAction();
        GiveGifts();
        MainWindow.SetActive(false);
        Global.BackAction = () =>
        {
            ClaimWindow.SetActive(false);
            return;
        };
        ClaimWindow.SetActive(true);
        claimed = true;
    }
    public void FeedSend()
    {
        mailAddress = MIVEFEN.Rater.Controller.AppRaterController.RaterFeedbackMail;
        mailMessage = feedbackText.text;
        // The typed text is passed to SharePlugin as a message to the feedback address with the
        // fixed subject, before the low-rating action and the reward.
        SharePlugin.Share(mailAddress, mailSubject, mailMessage);
        MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>.Instance.LowAction();
        GiveGifts();
        FeedWindow.SetActive(false);
        Global.BackAction = () =>
        {
            ClaimWindow.SetActive(false);
            return;
        };
        ClaimWindow.SetActive(true);
        claimed = true;
    }

    public void Claim()
    {
        CloseRater();
    }
    void SetGiftText()
    {
        // Labels put the count before the x, so 100 becomes 100x.
        string softText = softAmount.ToString() + "x";
        string hardText = hardAmount.ToString()+"x";

        giftHardTextMain.text = hardText;
        giftHardTextClaim.text = hardText;
        giftSoftTextMain.text = softText;
        giftSoftTextClaim.text = softText;

    }
    void GiveGifts()
    {
            // Gold coins take the hard amount and normal coins the soft amount, with the
            // currencies keyed by their enum names as strings.
            VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.GoldCoins.ToString(), hardAmount);
            VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), softAmount);
        UpperBarcontroller.UpdateUpperBarStats();
    }

    public void SetRater()
    {
       Global.BackAction = () =>
        {
            MainWindow.SetActive(false);
            return;
        };
        MainWindow.SetActive(true);

       
    }

    public void CloseRater()
    {
        Global.BackAction = null;
        MainWindow.SetActive(false);
        FeedWindow.SetActive(false);
        ClaimWindow.SetActive(false);
    }
}
