/*
 * Shows one special pack's name, price, countdown and reward amounts, and starts its purchase. A
 * shop entry (IsShopItem) is bound to the pack with IdOfSpecialPack and waits for an explicit
 * Initialize. A standalone button initializes itself in Awake and follows the active pack.
 * UpdateTimer runs every 0.5 seconds: it refreshes the text and, when the active pack id differs
 * from lastSpecialOfferId, rebinds sp and refreshes the reward labels. Shop entries pass mouse
 * input to SpecialPackShopController while Clicker.touchLock is off.
 */
using UnityEngine;
using System;
using Firebase.Analytics;

public class SpecialOfferButton : MonoBehaviour{
	public SpecialPackShopController shopController;
	public GameObject buttonToAnim;
	public static SpecialOfferButton instance;
	public TextMesh timer;
	public TextMesh name;
	public TextMesh price;
	private TimeSpan time;

	private SpecialPackItem sp;

	public bool IsShopItem = false;
	public int IdOfSpecialPack = 0;


	[Header("ITEMS")]
	public TextMesh medkitAmount;
	public TextMesh grenadeAmount;

	[Header("MONEY")]
	public TextMesh hardAmount;
	public TextMesh softAmount;

	private int lastSpecialOfferId = 0;

    void Awake()
    {
        if (!IsShopItem)
        {
            Initialize();            
        }
    }

    public void Initialize()
    {
        SpecialPacksData.Initialize();
        if (SpecialPack.specialPacks.Count > 0)
        {
            if (IsShopItem)
            {
                // On the standalone path, sp is only set by SpawnBoosts below, and UpdateTimer and
                // the label updates read it.
                sp = SpecialPack.GetSpecialPackById(IdOfSpecialPack);
                name.text = sp.GetName();
            }
            else
            {
                name.text = SpecialPack.GetActiveSpecialPack().GetName();
            }

            lastSpecialOfferId = SpecialPack.GetActiveSpecialPack().GetId();

            SpawnBoosts();
            InvokeRepeating("UpdateTimer", 0, 0.5f);
            ChangeStateForItems();
            ChangeStateForMoneyAmount();
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

	void UpdateTimer(){
        if (SpecialPack.specialPacks.Count > 0)
        {
            time = SpecialPack.ShowTimeToEnd();
            if (!IsShopItem)
            {
                // Total hours are truncated rather than wrapped at a day, so 1 day 2 h 5 min 9 s
                // shows 26:05:09.
                timer.text = "time limit: " + ((int)time.TotalHours).ToString() + ":" + time.Minutes.ToString("D2") + ":" + time.Seconds.ToString("D2");
            }
            else
            {
                timer.gameObject.SetActive(false);
            }

            name.text = sp.GetName();
            price.text = GetLocalizedPrice();

            if (SpecialPack.GetActiveSpecialPack().GetId() != lastSpecialOfferId)
            {
                lastSpecialOfferId = SpecialPack.GetActiveSpecialPack().GetId();
                SpawnBoosts();
                ChangeStateForItems();
                ChangeStateForMoneyAmount();
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
	}

	#region Physical Purchasing Functions
	public void Buy(){
		if (Device.IsConnected ()) {



			Parameter[] parameters = new Parameter[] {
				new Parameter ("purchase_id", sp.GetBundle()),
				new Parameter ("hard_amount", VirtualCurrencyManager.GetCurrencyBalance (CurrencyEnum.GoldCoins.ToString ())),
				new Parameter ("soft_amount", VirtualCurrencyManager.GetCurrencyBalance (CurrencyEnum.NormalCoins.ToString ())),
				new Parameter ("level_amount", Global.Lvl),
				new Parameter ("last_played_mission_id", MissionData.MissionToRun-1)
			};


			
			Purchase(sp.GetBundle());
		} else {
			PopupController.instance.ShowInfoPopup("No internet connection.", null);
		}
	}

	#endregion

	/// <summary>
	/// Only rebinds sp: to the pack with IdOfSpecialPack for shop entries, otherwise to the active
	/// pack. GetSpecialPackById gives null when that id is no longer in the list.
	/// </summary>
	public void SpawnBoosts(){
		if (IsShopItem)
			sp = SpecialPack.GetSpecialPackById(IdOfSpecialPack);
		else
		    sp = SpecialPack.GetActiveSpecialPack ();
	}

	public void ChangeStateForItems(){
		// A label is written only for a positive amount, so a zero leaves its earlier text in
		// place.
		if (sp.GetGrenades() > 0) 
			grenadeAmount.text = "x" + sp.GetGrenades().ToString();
		if (sp.GetMedkit() > 0)
			medkitAmount.text = "x" + sp.GetMedkit().ToString();
	}

	public void ChangeStateForMoneyAmount(){
		if (sp.GetSoft() > 0)
			softAmount.text = "x" + sp.GetSoft().ToString();
		if (sp.GetHard() > 0)
			hardAmount.text = "x" + sp.GetHard().ToString();
	}

	public void Purchase(string id)
	{
		// Billing gets the bundle id and the bound pack's AddReward as the callback.
		Billing.Purchase(id, sp.AddReward);
	}
	private bool IsInitialized(){
		return false;
	}
	
	public string GetLocalizedPrice()
	{
		return sp.GetPrice();
	}

	void OnMouseDown() {
		if (IsShopItem && !Clicker.touchLock) {
			shopController.OnTouchDown1(sp.GetBundle());
		}
	}

	void OnMouseDrag() {
		if (IsShopItem && !Clicker.touchLock) {
			shopController.OnTouchDrag1();
		}
	}

	void OnMouseUp() {
		if (IsShopItem && !Clicker.touchLock) {
			shopController.OnTouchUp1();
		}
	}
}
