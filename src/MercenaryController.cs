/*
 * Drives the mercenary panel of the menu. Show slides the book in, turns on the model and fade,
 * fills the stat table and refreshes the view, and Hide reverses the visuals. Portrait clicks set
 * the focused mercenary, and button clicks run unlock, gold unlock, upgrade, hire and free; each
 * of these ends in UpdateMercenary. UpdateMercenary re-reads saved state from MercenaryData to
 * choose the visible buttons, prices and model. Purchases open a confirmation popup and debit
 * currency only in the confirm callback.
 */
using UnityEngine;

public class MercenaryController : MonoBehaviour, IPane 
{
    /// <summary>
    /// Set in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static MercenaryController instance;
    public MenuController menuController;

    public GameObject RightBook;
    public MecenaryDesc mercenaryDesc;
    public MercenaryPhoto Mercenary1;
    public MercenaryPhoto Mercenary2;
    public MercenaryPhoto Mercenary3;
    public MercenaryPhoto Mercenary4;
    public MercenaryPhoto Mercenary5;

    public GameObject MercenaryLocked;
    public GameObject ButtonUnlock;
    public GameObject ButtonUpgrade;
    public GameObject ButtonHire;
    public GameObject ButtonFree;
    public GameObject ButtonGoldUnlock;
    public TextMesh UnlockPrice;
    public TextMesh UpgradePrice;
    public TextMesh GoldUnlockPrice;
    public TextMesh UnlockLv;

    public AudioSource ShowHideAudio;

    /// <summary>
    /// Indexes both mercenarys and Models for the current selection; it holds the enum's default
    /// value until SetFocus changes it.
    /// </summary>
    MercenaryEnum MercenaryFocus;
    MercenaryEnum Choosen;
    /// <summary>
    /// Stat holders whose ID, upgrade level and stats are filled by InitMercenary; each ID is its
    /// index plus one, so MercenaryData IDs start at 1.
    /// </summary>
    public Mercenary[] mercenarys;
    public GameObject Fade;
    public GameObject Model;
    /// <summary>
    /// One model per mercenary in focus order; UpdateMercenary leaves only the focused one active.
    /// </summary>
    public GameObject[] Models;

    /// <summary>
    /// Prices cached by UpdateMercenary for the focused mercenary; the purchase methods compare and
    /// debit these cached values, so they follow the latest focus only after a refresh.
    /// </summary>
    int MercenaryUpgradeCost;
    int MercenaryUnlockCost;
    int MercenaryGoldUnlockCost;

    // Use this for initialization
    public void Start () 
    {
        instance = this;
    }

    /// <summary>
    /// Init has to run before UpdateMercenary so that IDs and stats exist when prices and the
    /// description are read.
    /// </summary>
    public float Show()
    {
        ShowHideAudio.Play ();
        iTween.MoveTo(RightBook, iTween.Hash("position", UIFloatingElement.AdjustPosition(Vector3.zero, UIFloatingElement.UIFloatSide.Right, UIFloatingElement.UIFloatType.Relative),"time",1.0f));
        Model.SetActive (true);
        Fade.SetActive (true);
        Init ();
        UpdateMercenary ();
        return 0;
    }

    public float Hide()
    {
        ShowHideAudio.Play ();
        // Slides the book back out by 760 units along x over one second; the mercenary data is
        // left as it is.
        iTween.MoveTo(RightBook, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(760,0,0), UIFloatingElement.UIFloatSide.Right, UIFloatingElement.UIFloatType.Relative),"time",1.0f));
        Model.SetActive (false);
        Fade.SetActive (false);
        return 0;
    }

    public void Init()
    {
        InitMercenary ();
    }

    /// <summary>
    /// Only opens a popup; coins are debited in UnlockMercenaryConfirm if the player confirms. With
    /// too few silver coins the other popup offers to open the silver shop instead.
    /// </summary>
    public void UnlockMercenary()
    {
        if (VirtualCurrencyManager.GetCurrencyBalance (CurrencyEnum.NormalCoins.ToString ()) >= MercenaryUnlockCost) 
        {
            menuController.popupController.ShowBuyItemNormalPopup(MercenaryUnlockCost,UnlockMercenaryConfirm,null,"你确定想要 \n 解锁?"); 
        } 
        else 
        {
            menuController.popupController.ShowBuyItemNoEnoughtNormalPopup(MercenaryUnlockCost,() => StartCoroutine(MenuController.instance.ShowShop(ShopEnum.SILVER,true)),null,"你没有足够的银币!"); 
        }
    }

    /// <summary>
    /// Debits before marking the mercenary bought, then refreshes the panel and the upper bar so
    /// the new balance and buttons show.
    /// </summary>
    void UnlockMercenaryConfirm()
    {
        VirtualCurrencyManager.DebitCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), MercenaryUnlockCost);
        MercenaryData.MercenaryBuy (mercenarys[(int)MercenaryFocus].ID);
        UpdateMercenary ();
        menuController.upperBarcontroller.UpdateStats ();
    }

    public void UpgradeMercenary()
    {
        if (VirtualCurrencyManager.GetCurrencyBalance (CurrencyEnum.NormalCoins.ToString ()) >= MercenaryUpgradeCost) 
        {
            menuController.popupController.ShowBuyItemNormalPopup(MercenaryUpgradeCost,UpgradeMercenaryConfirm,null,"你确定想要 \n 升级?"); 
        } 
        else 
        {
            menuController.popupController.ShowBuyItemNoEnoughtNormalPopup(MercenaryUpgradeCost,() => StartCoroutine(MenuController.instance.ShowShop(ShopEnum.SILVER,true)),null,"你没有足够的银币!"); 
        }
    }

    /// <summary>
    /// Raises the saved upgrade level by one, so level 2 becomes 3. InitMercenary then runs again,
    /// so the focused entry takes its stats from the new level's row before UpdateMercenary shows
    /// them and prices the next level.
    /// </summary>
    void UpgradeMercenaryConfirm()
    {
        VirtualCurrencyManager.DebitCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), MercenaryUpgradeCost);
        MercenaryData.SetMercenaryUpgradeLv(mercenarys[(int)MercenaryFocus].ID,MercenaryData.GetMercenaryUpgradeLv(mercenarys[(int)MercenaryFocus].ID)+1);
        InitMercenary ();
        UpdateMercenary ();
        menuController.upperBarcontroller.UpdateStats ();
    }

    /// <summary>
    /// Hiring costs nothing and replaces any mercenary already hired, since only one ID is saved.
    /// </summary>
    public void HireMercenary()
    {
        MercenaryData.MercenaryHire(mercenarys[(int)MercenaryFocus].ID);
        UpdateMercenary ();
    }

    public void FreeMercenary()
    {
        // ID 0 is also the value MercenaryHired returns when nothing is stored, so afterwards no
        // mercenary counts as hired.
        MercenaryData.MercenaryHire(0);
        UpdateMercenary ();
    }

    /// <summary>
    /// Gold path for a mercenary whose level lock is above the player's level; it uses the hard
    /// cost from the table.
    /// </summary>
    public void GoldUnlockMercenary()
    {
        if (VirtualCurrencyManager.GetCurrencyBalance (CurrencyEnum.GoldCoins.ToString ()) >= MercenaryGoldUnlockCost) 
        {
            menuController.popupController.ShowBuyItemGoldPopup(MercenaryGoldUnlockCost,GoldUnlockMercenaryConfirm,null,"你确定想要 \n 解锁?"); 
        } 
        else 
        {
            menuController.popupController.ShowBuyItemNoEnoughtGoldPopup(MercenaryGoldUnlockCost,() => StartCoroutine(MenuController.instance.ShowShop(ShopEnum.GOLD,true)),null,"你没有足够的金子!"); 
        }
    }

    void GoldUnlockMercenaryConfirm()
    {
        VirtualCurrencyManager.DebitCurrencyBalance(CurrencyEnum.GoldCoins.ToString(), MercenaryGoldUnlockCost);
        MercenaryData.MercenaryBuy (mercenarys[(int)MercenaryFocus].ID);
        UpdateMercenary ();
        menuController.upperBarcontroller.UpdateStats ();
    }

    public void SetFocus(MercenaryEnum focus)
    {
        MercenaryFocus = focus;
        UpdateMercenary ();
    }
      
    /// <summary>
    /// Rebuilds the whole panel from saved data on each call rather than tracking changes, which is
    /// why every action ends by calling it.
    /// </summary>
    public void UpdateMercenary()
    {
        // Dims every portrait to half alpha; the switch at the end restores full white on the
        // focused one.
        Mercenary1.MercenaryPlaceHolder.GetComponent<Renderer>().material.color = new Color(1, 1, 1,0.5f);
        Mercenary2.MercenaryPlaceHolder.GetComponent<Renderer>().material.color = new Color(1, 1, 1,0.5f);
        Mercenary3.MercenaryPlaceHolder.GetComponent<Renderer>().material.color = new Color(1, 1, 1,0.5f);
        Mercenary4.MercenaryPlaceHolder.GetComponent<Renderer>().material.color = new Color(1, 1, 1,0.5f);
        Mercenary5.MercenaryPlaceHolder.GetComponent<Renderer>().material.color = new Color(1, 1, 1,0.5f);

        // Lock icons are only hidden here, never shown again, because a bought mercenary stays
        // bought.
        if (MercenaryData.MercenaryIsBought(1)) 
        {
            Mercenary1.Lock.SetActive (false);
        }
        if (MercenaryData.MercenaryIsBought(2)) 
        {
            Mercenary2.Lock.SetActive (false);
        }
        if (MercenaryData.MercenaryIsBought(3)) 
        {
            Mercenary3.Lock.SetActive (false);
        }
        if (MercenaryData.MercenaryIsBought(4)) 
        {
            Mercenary4.Lock.SetActive (false);
        }
        if (MercenaryData.MercenaryIsBought(5)) 
        {
            Mercenary5.Lock.SetActive (false);
        }

        mercenaryDesc.SetStats (mercenarys [(int)MercenaryFocus]);

        // Upgrade 0 selects the mercenary's first table row, whose soft cost serves as the unlock
        // price.
        MercenaryUnlockCost = MercenaryData.GetMercenaryCost (mercenarys [(int)MercenaryFocus].ID,0);
        MercenaryGoldUnlockCost = MercenaryData.GetMercenaryGoldUnlock (mercenarys [(int)MercenaryFocus].ID);

        // The upgrade price comes from the next level's row: at level 2 the soft cost of the level
        // 3 row is shown.
        MercenaryUpgradeCost = MercenaryData.GetMercenaryCost (mercenarys [(int)MercenaryFocus].ID,MercenaryData.GetMercenaryUpgradeLv(mercenarys [(int)MercenaryFocus].ID)+1);

        UnlockPrice.text = MercenaryUnlockCost.ToString();

        UnlockLv.text = "在等级. "+(MercenaryData.GetMercenaryLevelLock (mercenarys [(int)MercenaryFocus].ID)).ToString();
        GoldUnlockPrice.text = MercenaryGoldUnlockCost.ToString();

        UpgradePrice.text = MercenaryUpgradeCost.ToString();

        // Below player level 5 the whole feature is locked: the locked notice shows and every
        // action button is hidden.
        if (Global.Lvl < 5) 
        {
            MercenaryLocked.SetActive (true);
            mercenaryDesc.gameObject.SetActive (false);
            ButtonHire.SetActive (false);
            ButtonFree.SetActive (false);
            ButtonUpgrade.SetActive (false);
            ButtonUnlock.SetActive (false);
            ButtonGoldUnlock.SetActive (false);
            ButtonFree.SetActive (false);
        } 
        else 
        {
            MercenaryLocked.SetActive (false);
            mercenaryDesc.gameObject.SetActive (true);
            ButtonFree.SetActive (false);

            // A bought mercenary gets either hire or free, depending on whether it is the saved
            // hired ID, plus upgrade while its level is under 5.
            if(MercenaryData.MercenaryIsBought(mercenarys[(int)MercenaryFocus].ID))
            {
                if(MercenaryData.MercenaryHired () == mercenarys[(int)MercenaryFocus].ID)
                {
                    ButtonHire.SetActive (false);
                    ButtonFree.SetActive (true);
                }
                else 
                {
                    ButtonHire.SetActive (true);
                    ButtonFree.SetActive (false);
                }

                // Level 5 is the cap: the button hides at 5, so levels 0 to 5 can be reached.
                if (MercenaryData.GetMercenaryUpgradeLv (mercenarys [(int)MercenaryFocus].ID) < 5) 
                {
                    ButtonUpgrade.SetActive (true);
                } 
                else 
                {
                    ButtonUpgrade.SetActive (false);
                }

                ButtonUnlock.SetActive (false);
                ButtonGoldUnlock.SetActive (false);
            }
            else 
            {
                ButtonFree.SetActive (false);
                ButtonHire.SetActive (false);
                ButtonUpgrade.SetActive (false);

                // For an unbought mercenary with a level lock above the player's level, only gold
                // unlock is offered. With a lock of 10 at player level 7, gold is offered; from
                // level 10 on the silver unlock appears instead.
                if(MercenaryData.GetMercenaryLevelLock(mercenarys [(int)MercenaryFocus].ID) > Global.Lvl)
                {
                    ButtonUnlock.SetActive (false);
                    ButtonGoldUnlock.SetActive (true);
                }
                else 
                {
                    ButtonUnlock.SetActive (true);
                    ButtonGoldUnlock.SetActive (false);
                }
            }
        }
        // Hides all models first so that only the focused one is active afterwards.
        for(int i = 0; i < Models.Length; i++ ) 
        {
            Models [i].SetActive (false);
        }
        switch (MercenaryFocus) 
        {
        case MercenaryEnum.MERCENARY1:
            Mercenary1.MercenaryPlaceHolder.GetComponent<Renderer>().material.color = Color.white;
            Models [0].SetActive (true);
            break;
        case MercenaryEnum.MERCENARY2:
            Mercenary2.MercenaryPlaceHolder.GetComponent<Renderer>().material.color = Color.white;
            Models [1].SetActive (true);
            break;
        case MercenaryEnum.MERCENARY3:
            Mercenary3.MercenaryPlaceHolder.GetComponent<Renderer>().material.color = Color.white;
            Models [2].SetActive (true);
            break;
        case MercenaryEnum.MERCENARY4:
            Mercenary4.MercenaryPlaceHolder.GetComponent<Renderer>().material.color = Color.white;
            Models [3].SetActive (true);
            break;
        case MercenaryEnum.MERCENARY5:
            Mercenary5.MercenaryPlaceHolder.GetComponent<Renderer>().material.color = Color.white;
            Models [4].SetActive (true);
            break;
        }
    }
    /// <summary>
    /// Fills each entry from the table at its saved upgrade level. GetMercenaryUpgradeLv gets i+1,
    /// which equals the ID set on the line before.
    /// </summary>
    void InitMercenary()
    {
        for (int i = 0; i < mercenarys.Length; i++) 
        {
            mercenarys [i].ID = i + 1;
            mercenarys [i].Upgrade = MercenaryData.GetMercenaryUpgradeLv(i+1);
            mercenarys [i].survive = MercenaryData.GetSurvive (mercenarys [i].ID, mercenarys [i].Upgrade);
            mercenarys[i].headshots = MercenaryData.GetHeadShot(mercenarys[i].ID, mercenarys[i].Upgrade);
            mercenarys[i].proficiency = MercenaryData.GetProfiency(mercenarys[i].ID, mercenarys[i].Upgrade);
            mercenarys[i].damage = MercenaryData.GetDamage(mercenarys[i].ID, mercenarys[i].Upgrade);
            mercenarys[i].frate = MercenaryData.GetFRate(mercenarys[i].ID, mercenarys[i].Upgrade);
        }
    }
}
