/*
 * Shows and dismisses the game's modal popups and routes their button presses: purchase prompts,
 * info notes, level-up rewards, suggestions, exit and app-rater windows. Each Show method fills in
 * text, stores its callbacks, activates its object and installs a Global.BackAction that hides it.
 * The shared back handler therefore refers to the popup opened most recently. Button1 and Button2
 * hide the purchase and info popups, clear the stored action and only then run it. Awake must run
 * before other code reads the static instance or newRaterON.
 */
using UnityEngine;
using System;
using MIVEFEN.Rater;
using MIVEFEN.Rater.Controller;
using MIVEFEN.Rater.Standard;

public class PopupController : MonoBehaviour {

    public MenuController menuController;

	/// <summary>
	/// Overwritten by every purchase and info Show method; Button1 and Button2 consume them.
	/// </summary>
	public Action Button1Action;
	public Action Button2Action;

	public GameObject BuyItemGoldPopup;
	public TextMesh BuyItemGoldPopupAmount;
	public TextMesh BuyItemGoldPopupDesc;

	public GameObject InfoPupup;
	public TextMesh InfoPopupDesc;

	public GameObject BuyItemNormalPopup;
	public TextMesh BuyItemNormalPopupAmount;
	public TextMesh BuyItemNormalPopupDesc;

	public LevelUP levelUP;
    public AudioSource LevelUpSound;
    public GameObject LevelUpTutorial;

	public GameObject SuggestionPopup;
	public SpriteRenderer SuggestionPopupPlaceHolder;
	public Action SuggestionPopupAction;

	public GameObject ExitPopup;
   
    /// <summary>
    /// Set in Awake from AppRaterController.RaterWindowVariant and not saved with the scene.
    /// </summary>
    [NonSerialized]
    public bool newRaterON;

    //old
    [Header("OLD RATER")]
    public GameObject AppRater;

    //technical
    private bool AppRaterShownThisSession;

    public GameObject AppRaterThanks;

    [Header("NEW RATER")]
    public NewRaterController newRater;

    /// <summary>
    /// Assigned in Awake; if there is more than one PopupController, the last to wake wins.
    /// </summary>
    public static PopupController instance;

    /// <summary>
    /// Stored in PlayerPrefs as 1 or 0 and saved at once, so a rating survives restarts.
    /// </summary>
    public bool RateGame {
        get {
            return PlayerPrefs.GetInt ("RateGame", 0) == 1;
        } set {
            if (value)
                PlayerPrefs.SetInt ("RateGame", 1);
            else
                PlayerPrefs.SetInt ("RateGame", 0);
            PlayerPrefs.Save ();
        }
    }

    void Awake() {
        instance = this;

        // Variant 0 selects the old rater object; any other value selects NewRaterController.
        if (AppRaterController.RaterWindowVariant == 0) {
            newRaterON = false;
        } else {
            newRaterON = true;
        }
    }
		
    public bool WillShowAppRater()
	{
		// True only when no rater has been shown this session and the player has not rated yet.
		return !AppRaterShownThisSession && !RateGame;
	}


    /// <summary>
    /// Runs the pending close callback once and then clears it, so a later close does not repeat
    /// it.
    /// </summary>
    public void CloseRaterThanks() {
        AppRaterThanks.SetActive(false);
        if (StandartAppRaterNew.OnCloseApprater != null) {
            StandartAppRaterNew.OnCloseApprater();
        }
        StandartAppRaterNew.OnCloseApprater = null;
    }

    public void CloseRater() {
        Global.BackAction = null;
        AppRater.SetActive(false);
    }

    /// <summary>
    /// The back action installed here performs the same steps as CloseRaterThanks, so closing by
    /// button or by back key behaves the same.
    /// </summary>
    public void ShowRaterThanks() {
        Global.BackAction = null;
        AppRater.SetActive(false);
        AppRaterThanks.SetActive(true);
        Global.BackAction = () => {
            AppRaterThanks.SetActive(false);
            if (StandartAppRaterNew.OnCloseApprater != null) {
                StandartAppRaterNew.OnCloseApprater();
            }
            StandartAppRaterNew.OnCloseApprater = null;
        };
    }

    public void ShowAppRater() {
        // AppRater must be assigned even when the new rater is used, because this check guards
        // both branches and the session flag.
        if (AppRater != null) {
            if (!newRaterON) {
                AppRater.SetActive(true);
            } else {
                newRater.SetRater();
            }
           
            Global.BackAction = () => {
                if (!newRaterON) {
                    AppRater.SetActive(false);
                } else {
                    newRater.CloseRater();
                }
               
            };
            AppRaterShownThisSession = true;
		}
	}

	public void ShowBuyItemGoldPopup(int Amount, Action b1, Action b2)
	{
        // True for affordable purchase prompts; the not-enough variants set it to false.
        PlayCoins = true;

		BuyItemGoldPopupDesc.text = "Do you want to buy this item? \n It cost:";
		BuyItemGoldPopupAmount.text = Amount.ToString();
		// White marks an affordable price; the not-enough variants color the amount red instead.
		BuyItemGoldPopupAmount.color = Color.white;
		Button1Action = b1;
		Button2Action = b2;
		BuyItemGoldPopup.SetActive (true);
		// The back action only hides the popup, so Button1Action and Button2Action stay set until
		// the next Show or button press.
		Global.BackAction = () =>
		{
			BuyItemGoldPopup.SetActive(false);
		};
	}

	public void ShowBuyItemGoldPopup(int Amount, Action b1, Action b2, string desc)
	{
        PlayCoins = true;

		BuyItemGoldPopupDesc.text = desc;
		BuyItemGoldPopupAmount.text = Amount.ToString();
		BuyItemGoldPopupAmount.color = Color.white;
		Button1Action = b1;
		Button2Action = b2;
		BuyItemGoldPopup.SetActive (true);
		Global.BackAction = () =>
			{
				BuyItemGoldPopup.SetActive(false);
			};
	}

	public void ShowBuyItemNormalPopup(int Amount, Action b1, Action b2, string desc)
	{
        PlayCoins = true;

			BuyItemNormalPopupDesc.text = desc;
			BuyItemNormalPopupAmount.text = Amount.ToString ();
			BuyItemNormalPopupAmount.color = Color.white;
			Button1Action = b1;
			Button2Action = b2;
			BuyItemNormalPopup.SetActive (true);
			Global.BackAction = () => {
				BuyItemNormalPopup.SetActive (false);
			};
	}

	public void ShowBuyItemNoEnoughtGoldPopup(int Amount, Action b1, Action b2)
	{
        PlayCoins = false;
		// The gold shortage variants set BankFocus to 1, and the normal-currency one sets it to 6,
		// before any button is pressed.
		BankItemsController.BankFocus = 1;
		BuyItemGoldPopupDesc.text = "你没有足够的金子!";
		BuyItemGoldPopupAmount.text = Amount.ToString();
		BuyItemGoldPopupAmount.color = new Color(0.69f, 0.1f, 0.04f);
		Button1Action = b1;
		Button2Action = b2;
		BuyItemGoldPopup.SetActive(true);
		Global.BackAction = () =>
		{
			BuyItemGoldPopup.SetActive(false);
		};
	}

	public void ShowBuyItemNoEnoughtGoldPopup(int Amount, Action b1, Action b2, string desc)
	{
        PlayCoins = false;
		BankItemsController.BankFocus = 1;
		BuyItemGoldPopupDesc.text = desc;
		BuyItemGoldPopupAmount.text = Amount.ToString();
		BuyItemGoldPopupAmount.color = new Color(0.69f, 0.1f, 0.04f);
		Button1Action = b1;
		Button2Action = b2;
		BuyItemGoldPopup.SetActive(true);
		Global.BackAction = () =>
			{
				BuyItemGoldPopup.SetActive(false);
			};
	}	

	public void ShowBuyItemNoEnoughtNormalPopup(int Amount, Action b1, Action b2, string desc)
    {
        PlayCoins = false;
        BankItemsController.BankFocus = 6;
		BuyItemNormalPopupDesc.text = desc;
		BuyItemNormalPopupAmount.text = Amount.ToString();
		BuyItemNormalPopupAmount.color = new Color(0.69f, 0.1f, 0.04f);
		Button1Action = b1;
		Button2Action = b2;
		BuyItemNormalPopup.SetActive(true);
		Global.BackAction = () => {
			BuyItemNormalPopup.SetActive(false);
		};
	}	

	public void ShowInfoPopup(string desc, Action b1 = null)
	{
			InfoPopupDesc.text = desc;
			Button1Action = b1;
			InfoPupup.SetActive (true);
			// Unlike the other popups, this appends to Global.BackAction, so any handler already
			// there runs too; if the handler was null, the lambda becomes the sole handler. The
			// null test covers a destroyed popup object.
			Global.BackAction += () => {
				if (InfoPupup != null)
					InfoPupup.SetActive (false);

			};
	}
	/// <summary>
	/// Leaves Global.BackAction untouched, so the back key keeps whatever handler was installed
	/// before.
	/// </summary>
	public void ShowInfoPopupNoBack(string desc, Action b1)
	{
		InfoPopupDesc.text = desc;
		Button1Action = b1;
		InfoPupup.SetActive (true);
	}

	/// <summary>
	/// Toggles the popup, so a second call while it is open closes it.
	/// </summary>
	public void ShowExitPopup()
	{
		if (!ExitPopup.activeSelf)
		{
			ExitPopup.SetActive (true);
		}
		else
			ExitPopup.SetActive (false);

	}

	public void ShowLevelUp(int SilverCoins, int GoldCons, Sprite Boost, Sprite FirstSprite, Sprite SecondSprite, Action ChcekIt)
	{
        // The tutorial hint appears only when the player is at level 2.
        LevelUpTutorial.SetActive(Global.Lvl == 2);
            
        if (LevelUpSound != null)
        {
            LevelUpSound.Play();
        }
        levelUP.gameObject.SetActive(true);
        levelUP.SilverReward.text = "x" + SilverCoins.ToString();
        levelUP.GoldReward.text = "x" + GoldCons.ToString();
        levelUP.ChcekItButton = ChcekIt;

        if (Boost != null)
        {
            levelUP.BoostRewardObj.SetActive(true);
            // The boost amount label is always x3, whatever sprite is passed.
            levelUP.BoostAmount.text = "x3";
            levelUP.BoostSptiteplaceHolder.sprite = Boost;
        } else
        {
            levelUP.BoostRewardObj.SetActive(false);
        }

        if (FirstSprite != null)
        {
            levelUP.UnlockItems.SetActive(true);
            levelUP.FirstItemUnlockedSprite.sprite = FirstSprite;
        } else
        {
            levelUP.UnlockItems.SetActive(false);
        }

         if (SecondSprite != null)
        {
            levelUP.SecondUnlockItems.SetActive(true);
            levelUP.SecondItemUnlockedSprite.sprite = SecondSprite;
        }
        else
        {
            levelUP.SecondUnlockItems.SetActive(false);
        }

        // The handler removes itself after hiding the panel, so it does not stay installed once
        // the panel is closed.
        Global.BackAction = () => {
            levelUP.gameObject.SetActive(false);
            Global.BackAction = null;
        };
	}

	public void ShowSuggestionPopup(Sprite sprite, Action action)
	{
		SuggestionPopup.SetActive (true);
		SuggestionPopupAction = action;
		SuggestionPopupPlaceHolder.sprite = sprite;
		Global.BackAction = () => {
			SuggestionPopup.SetActive (false);
			Global.BackAction = null;
		};

	}

	/// <summary>
	/// Only hides the popup; Global.BackAction and SuggestionPopupAction stay as they were.
	/// </summary>
	public void CloseSuggestionPopup()
	{
		SuggestionPopup.SetActive (false);
	}

	public void CheckItSuggestionPopup()
	{
		if (SuggestionPopupAction != null) {
			SuggestionPopupAction ();
		}
		SuggestionPopup.SetActive (false);

	}

	#region BUTTONS

	public void Button1()
	{
		// Each press adds half a second to Clicker.lockTime, except while the game is paused with
		// timeScale 0.
		if (Time.timeScale != 0)
		{
			Clicker.lockTime += 0.5f;
		}
		
		// Hiding first lets the callback open a new popup without that popup being hidden straight
		// away.
		HidePopup();
		// Cleared before the call so that a stale action cannot fire on a later popup, while the
		// action a callback's new popup sets stays. Button1NoHide keeps it, so it can fire repeatedly.
		Action action = Button1Action;
		Button1Action = null;
		if (action != null)
		{
			action();
		}
	}
	public void Button1NoHide()
	{
		if (Time.timeScale != 0)
		{
			Clicker.lockTime += 0.5f;
		}
		
		if (Button1Action != null)
		{
			Button1Action();
		}
	}


	/// <summary>
	/// Same order as Button1: hide, clear Button2Action, then run the old value.
	/// </summary>
	public void Button2()
	{

		if (Time.timeScale != 0)
		{
			Clicker.lockTime += 0.5f;
		}
		
		HidePopup();
		Action action = Button2Action;
		Button2Action = null;
		if (action != null)
		{
			action ();
		}
	}


	/// <summary>
	/// Also clears Global.BackAction; only the two purchase popups and the info popup are hidden,
	/// not the level-up, suggestion, exit or rater windows.
	/// </summary>
	void HidePopup()
    {
        Global.BackAction = null;
		BuyItemNormalPopup.SetActive (false);
		BuyItemGoldPopup.SetActive (false);
		InfoPupup.SetActive (false);

	}

    public static bool PlayCoins = true;

	/// <summary>
	/// The optional message is passed unchanged to MenuController.ShowShopBank.
	/// </summary>
	public void GoToShop(string msg = "")
	{
		menuController.ShowShopBank (msg);
	}

	#endregion
}
