/*
 * Runs the shop's horizontally scrolling row of boost cards and the purchases made from it. Init
 * builds one BoostItem card per BoostObject, leaving out permanent boosts already owned, and
 * places card i at an x taken from the inherited actualPosition plus i. Dragging, flick inertia in
 * Update and the SetAtNearest snap coroutine all move actualPosition and then re-place every card.
 * A short tap reaches Buy through OnTouchUp1, which checks level and gold and opens a popup whose
 * confirm callback debits gold and grants the boost. Consumable counts are redrawn by
 * UpdateBoostAmount, and buying a permanent boost rebuilds the whole row through Clear.
 */
using System.Collections;
using UnityEngine;

public class BoostItemController : ShopPosition
{
    /// <summary>
    /// Set in Start, giving other code a static handle to the most recently started controller.
    /// </summary>
    public static BoostItemController instance;
    public GameObject itemsHolder;
    public ShopController shopController;
    public PopupController popupController;

    public GameObject BoostItemPrefab;
    public TextMesh DoubleExpAmount;
    public TextMesh FireRateAmount;
    public TextMesh PowerUpAmount;
    public TextMesh DoubleCashAmount;
    public TextMesh DoubleFatal;
    public AudioSource ClickAudio;

    /// <summary>
    /// Scroll velocity in card positions per frame; a flick in OnTouchUp1 sets it and Update decays
    /// it.
    /// </summary>
    private float kick = 0.0f;
    /// <summary>
    /// Pointer x in viewport units times -5, sampled at touch-down and after each drag step, so
    /// adding the current x times 5 gives the movement in card positions.
    /// </summary>
    private float startPosition = 0.0f;
    private int OldActualPosition = 0;
    /// <summary>
    /// Time.time at touch-down, used to tell taps and flicks from slow drags.
    /// </summary>
    private float time = 0.0f;
    /// <summary>
    /// True between OnTouchDown1 and OnTouchUp1, which keeps Update from snapping a small leftover
    /// velocity while the finger is still down.
    /// </summary>
    private bool onTouch = false;

    /// <summary>
    /// Cards currently instantiated, packed without gaps in display order; Clear rebuilds it.
    /// </summary>
    private BoostItem[] BoostItems;

    private BoostObject boostObj;
    public BoostObject[] BoostObjects;

    void Start()
    {
        instance = this;
        Init();
        UpdateBoostAmount();
    }

    public void UpdateBoostAmount()
    {
        // Each label is "x" plus the stored count, so 3 remaining uses show as "x3"; permanent
        // boosts have no label here.
        DoubleExpAmount.text = "x" + Global.GetBoostAmount(BoostEnum.DOUBLE_EXPERIENCE).ToString();
        FireRateAmount.text = "x" + Global.GetBoostAmount(BoostEnum.FIRE_RATE_UP).ToString();
        PowerUpAmount.text = "x" + Global.GetBoostAmount(BoostEnum.POWER_UP).ToString();
        DoubleCashAmount.text = "x" + Global.GetBoostAmount(BoostEnum.DOUBLE_CASH).ToString();
        DoubleFatal.text = "x" + Global.GetBoostAmount(BoostEnum.DOUBLE_FATAL).ToString();
        // The upper bar is refreshed only when the shop controller has a menu controller assigned.
        if (shopController.menuController != null)
        {
            shopController.menuController.upperBarcontroller.UpdateStats();
        }
    }

    private Vector3 AdjustPosition(float i)
    {
        // Cards sit 320 units apart starting at x = -230, so at actualPosition 0 card 0 is at -230
        // and card 2 at 410, and actualPosition -1 shifts every card one slot left.
        Vector3 newVector = new Vector3(-230.0f + 320 * i, -100, -1);
        return newVector;
    }

    void Update()
    {
        // Inertia runs only while the velocity is above 0.02 positions per frame; below that, once
        // the finger is up, the row snaps.
        if (Mathf.Abs(kick) > 0.02f)
        {
            OldActualPosition = (int)actualPosition;
            actualPosition += kick;

            // Passing 0.4 of a card beyond either end stops the fling at once and hands over to
            // the snap, which pulls the row back inside 0 to -items.
            if (actualPosition > 0.4)
            {
                kick = 0;
                StartCoroutine("SetAtNearest");
            }

            if (actualPosition < (-items) - 0.4)
            {
                kick = 0;
                StartCoroutine("SetAtNearest");
            }

            // Velocity loses a tenth each frame: 0.5 becomes 0.45, then 0.405, and falls below the
            // 0.02 cutoff after 31 frames.
            kick = kick - kick / 10;
            for (int i = 0; i < BoostItems.Length; i++)
            {
                BoostItems[i].gameObject.transform.localPosition = AdjustPosition(actualPosition + i);
            }
        }
        else if (kick != 0 && !onTouch)
        {
            // Reached when decay or a weak flick leaves the velocity at or below 0.02; snapping
            // waits until the finger has lifted.
            kick = 0;
            StartCoroutine("SetAtNearest");
        }
    }

    /// <summary>
    /// Jumps the row to f, clamped to 0.4 at the start and -items - 0.5 at the end, then resamples
    /// the pointer so a following drag does not jump, and re-places every card.
    /// </summary>
    public override void SetPosition(float f)
    {
        actualPosition = f;

        if (actualPosition > 0.4f)
        {
            actualPosition = 0.4f;
        }
        else if (actualPosition < (-items) - 0.5f)
        {
            actualPosition = (-items) - 0.5f;
        }

        startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).x * 5;

        for (int i = 0; i < BoostItems.Length; i++)
        {
            BoostItems[i].gameObject.transform.localPosition = AdjustPosition(actualPosition + i);
        }
    }

    private void Init()
    {
        // A stored amount of -1 marks a permanent boost as owned, which is what the permanent Buy
        // methods write.
        int ownedPermanentBoosts = 0;

        if (Global.GetBoostAmountICloude(BoostEnum.INFINITE_BULLETS) == -1)
        {
            ownedPermanentBoosts++;
        }

        if (Global.GetBoostAmountICloude(BoostEnum.NO_RELOAD) == -1)
        {
            ownedPermanentBoosts++;
        }

        if (Global.GetBoostAmountICloude(BoostEnum.ARMOR_PIERCING_BULLET) == -1)
        {
            ownedPermanentBoosts++;
        }

        // Sized for the boosts still for sale; for example, 8 BoostObjects with one owned
        // permanent boost give 7 slots.
        BoostItems = new BoostItem[BoostObjects.Length - ownedPermanentBoosts];

        int pos = 0;

        for (int i = 0; i < BoostObjects.Length; i++)
        {
            // Indices 0, 1 and 2 are skipped when infinite bullets, no reload or armor-piercing
            // bullets are owned, so BoostObjects must list those three first and in that order.
            if (!(Global.GetBoostAmount(BoostEnum.INFINITE_BULLETS) == -1 && i == 0))
            {
                if (!(Global.GetBoostAmount(BoostEnum.NO_RELOAD) == -1 && i == 1))
                {
                    if (!(Global.GetBoostAmount(BoostEnum.ARMOR_PIERCING_BULLET) == -1 && i == 2))
                    {
                        // pos counts only the cards created, so a skipped boost leaves no gap on
                        // screen or in BoostItems.
                        Vector3 position = AdjustPosition(pos);

                        GameObject newItem = Instantiate(BoostItemPrefab, position, gameObject.transform.rotation);
                        newItem.transform.parent = itemsHolder.transform;
                        newItem.transform.localPosition = position;

                        BoostItems[pos] = newItem.GetComponent<BoostItem>();
                        BoostItems[pos].boostItemController = this;
                        BoostItems[pos].BoostPlaceHolder.sprite = BoostObjects[i].BoostTexture;
                        // The name is looked up by the BoostObjects index i, not by pos, so
                        // ShopData's name order must follow BoostObjects.
                        BoostItems[pos].Name.text = ShopData.GetBoostNames(i);
                        BoostItems[pos].Infinite = BoostObjects[i].UnlimitedUse;
                        BoostItems[pos].Cost.text = BoostObjects[i].Cost.ToString();
                        BoostItems[pos].boost = BoostObjects[i].boost;
                        // The card's own Init runs only after all its fields above are filled.
                        BoostItems[pos].Init();

                        pos = pos + 1;
                    }
                }
            }
        }

        //SET MAX SCROL
        float ratio = (float)Screen.width / Screen.height;
        // Ratios up to 1.6842105 (16:10 is 1.6) give items = count - 3 and wider screens count -
        // 4; for example, 7 cards on a 16:9 screen (1.78) allow scrolling to -3.
        if (ratio <= 1.6842105f)
        {
            items = BoostItems.Length - 3;
        }
        else
        {
            items = BoostItems.Length - 4;
        }
    }

    /// <summary>
    /// Destroys every card and rebuilds through Init, so a newly owned permanent boost drops out
    /// and items is recomputed; actualPosition is kept as it was.
    /// </summary>
    private void Clear()
    {
        for (int i = 0; i < BoostItems.Length; i++)
        {
            Destroy(BoostItems[i].gameObject);
        }
        Init();
    }

    public void OnTouchDown1()
    {
        // The snap is started by name, so this stops it.
        StopCoroutine("SetAtNearest");
        // The start time and pointer sample feed the tap and flick tests in OnTouchUp1 and the
        // first step of OnTouchDrag1.
        time = Time.time;
        onTouch = true;
        startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).x * 5;
    }

    public void OnTouchDrag1()
    {
        // Adds the pointer movement since the last sample at 5 positions per screen width: moving
        // from viewport x 0.6 to 0.5 gives -3 + 2.5 = -0.5, half a card left.
        actualPosition += (startPosition + Camera.main.ScreenToViewportPoint(Input.mousePosition).x * 5);
        // While dragging, the row may go at most 0.4 of a card beyond either end.
        if (actualPosition > 0.4f)
        {
            actualPosition = 0.4f;
        }
        else if (actualPosition < (-items) - 0.4f)
        {
            actualPosition = (-items) - 0.4f;
        }

        // Resampling makes the next drag event add only its own movement.
        startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).x * 5;
        for (int i = 0; i < BoostItems.Length; i++)
        {
            BoostItems[i].gameObject.transform.localPosition = AdjustPosition(actualPosition + i);
        }
    }

    /// <summary>
    /// id is the boost of the released card, passed on to Buy only for a tap.
    /// </summary>
    public void OnTouchUp1(BoostEnum id)
    {
        // For a touch shorter than 0.4 s, the movement since the last drag sample becomes the
        // per-frame fling velocity.
        if (Time.time - time < 0.4f)
        {
            kick = startPosition + Camera.main.ScreenToViewportPoint(Input.mousePosition).x * 5;
        }

        // A tap is a touch under 0.3 s that moved less than 0.0801 positions, about 1.6% of the
        // screen width, since the last sample.
        if ((Time.time - time < 0.3f) && (Mathf.Abs(kick) < 0.0801f))
        {
            Buy(id);
        }

        // A very small velocity is dropped and the snap starts here; anything larger is left to
        // Update's inertia.
        if (Mathf.Abs(kick) < 0.01f)
        {
            kick = 0;
            StartCoroutine("SetAtNearest");
        }

        onTouch = false;
    }

    /// <summary>
    /// Moves 0.08 of a card per frame toward the nearest whole position inside 0 to -items,
    /// restarting itself each frame until within 0.05, then rounds; from -1.3 the target is -1 and
    /// four steps reach -0.98, which rounds to -1.
    /// </summary>
    public IEnumerator SetAtNearest()
    {
        if (actualPosition - Mathf.RoundToInt(Mathf.Clamp(actualPosition, -items, 0f)) > 0.05)
        {
            actualPosition -= 0.08f;
            yield return null;
            // The next step starts before this one places the cards below, so the row is redrawn
            // on every frame of the snap.
            StartCoroutine("SetAtNearest");
        }
        else if (actualPosition - Mathf.RoundToInt(Mathf.Clamp(actualPosition, -items, 0f)) < -0.05)
        {
            actualPosition += 0.08f;
            yield return null;
            StartCoroutine("SetAtNearest");
        }
        else
        {
            kick = 0;
            // Here actualPosition is within 0.05 of the clamped target, so rounding it lands on
            // that target.
            actualPosition = Mathf.RoundToInt(actualPosition);
        }

        for (int i = 0; i < BoostItems.Length; i++)
        {
            BoostItems[i].gameObject.transform.localPosition = AdjustPosition(actualPosition + i);
        }
        yield return null;
    }

    /// <summary>
    /// Linear search that returns the first BoostObject with this boost, or null if there is none.
    /// </summary>
    public BoostObject GetBoost(BoostEnum boost)
    {
        for (int i = 0; i < BoostObjects.Length; i++)
        {
            if (BoostObjects[i].boost == boost)
            {
                return BoostObjects[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Each boost that reaches Buy needs an entry in BoostObjects, whose LvLock is read directly;
    /// the prices charged are constants in this method and the Buy helpers, not the Cost shown on
    /// the card.
    /// </summary>
    public void Buy(BoostEnum boost)
    {
        ClickAudio.Play();
        boostObj = GetBoost(boost);
        switch (boost)
        {
            case BoostEnum.INFINITE_BULLETS:
                // For every boost, the level lock is checked first and shows a message built from
                // LvLock and the player level; otherwise enough GoldCoins opens a confirm popup
                // and too few opens one that can open the gold shop.
                if (boostObj.LvLock > Global.Lvl)
                {
                    string textLvlReq = "这个额外的项目是 \n 解锁在等级 " + boostObj.LvLock.ToString() + ".\n你现在的等级是 " + Global.Lvl.ToString() + ".";
                    popupController.ShowInfoPopup(textLvlReq, null);
                }
                else
                if (VirtualCurrencyManager.GetCurrencyBalance("GoldCoins") >= 1000)
                {
                    // Gold is debited only in the confirm callback, so dismissing the popup with
                    // the empty action costs nothing.
                    popupController.ShowBuyItemGoldPopup(1000, () => BuyInfiBullets(), () => { });
                }
                else
                {
                    // This threshold must match the 1000 debited in BuyInfiBullets; the same
                    // pairing holds for every case below.
                    popupController.ShowBuyItemNoEnoughtGoldPopup(1000, () => { StartCoroutine(MenuController.instance.ShowShop(ShopEnum.GOLD, true)); }, () => { });
                }
                break;
            case BoostEnum.NO_RELOAD:
                if (boostObj.LvLock > Global.Lvl)
                {
                    string textLvlReq = "这个额外的项目是 \n 解锁在等级 " + boostObj.LvLock.ToString() + ".\n你现在的等级是 " + Global.Lvl.ToString() + ".";
                    popupController.ShowInfoPopup(textLvlReq, null);
                }
                else
                if (VirtualCurrencyManager.GetCurrencyBalance("GoldCoins") >= 300)
                { popupController.ShowBuyItemGoldPopup(300, () => BuyNoReload(), () => { }); }
                else
                {
                    popupController.ShowBuyItemNoEnoughtGoldPopup(300, () => { StartCoroutine(MenuController.instance.ShowShop(ShopEnum.GOLD, true)); }, () => { });
                }
                break;
            case BoostEnum.ARMOR_PIERCING_BULLET:
                if (boostObj.LvLock > Global.Lvl)
                {
                    string textLvlReq = "这个额外的项目是 \n 解锁在等级 " + boostObj.LvLock.ToString() + ".\n你现在的等级是 " + Global.Lvl.ToString() + ".";
                    popupController.ShowInfoPopup(textLvlReq, null);
                }
                else
                if (VirtualCurrencyManager.GetCurrencyBalance("GoldCoins") >= 500)
                { popupController.ShowBuyItemGoldPopup(500, () => BuyArmorPiercingBullet(), () => { }); }
                else
                {
                    popupController.ShowBuyItemNoEnoughtGoldPopup(500, () => { StartCoroutine(MenuController.instance.ShowShop(ShopEnum.GOLD, true)); }, () => { });
                }
                break;
            case BoostEnum.POWER_UP:
                if (boostObj.LvLock > Global.Lvl)
                {
                    string textLvlReq = "这个额外的项目是 \n 解锁在等级 " + boostObj.LvLock.ToString() + ".\n你现在的等级是 " + Global.Lvl.ToString() + ".";
                    popupController.ShowInfoPopup(textLvlReq, null);
                }
                else
                if (VirtualCurrencyManager.GetCurrencyBalance("GoldCoins") >= 8)
                { popupController.ShowBuyItemGoldPopup(8, () => BuyPowerUp(), () => { }); }
                else
                {
                    popupController.ShowBuyItemNoEnoughtGoldPopup(8, () => { StartCoroutine(MenuController.instance.ShowShop(ShopEnum.GOLD, true)); }, () => { });
                }
                break;
            case BoostEnum.FIRE_RATE_UP:
                if (boostObj.LvLock > Global.Lvl)
                {
                    string textLvlReq = "这个额外的项目是 \n 解锁在等级 " + boostObj.LvLock.ToString() + ".\n你现在的等级是 " + Global.Lvl.ToString() + ".";
                    popupController.ShowInfoPopup(textLvlReq, null);
                }
                else
                if (VirtualCurrencyManager.GetCurrencyBalance("GoldCoins") >= 6)
                { popupController.ShowBuyItemGoldPopup(6, () => BuyFireRateUp(), () => { }); }
                else
                {
                    popupController.ShowBuyItemNoEnoughtGoldPopup(6, () => { StartCoroutine(MenuController.instance.ShowShop(ShopEnum.GOLD, true)); }, () => { });
                }
                break;
            case BoostEnum.DOUBLE_CASH:
                if (boostObj.LvLock > Global.Lvl)
                {
                    string textLvlReq = "这个额外的项目是 \n 解锁在等级 " + boostObj.LvLock.ToString() + ".\n你现在的等级是 " + Global.Lvl.ToString() + ".";
                    popupController.ShowInfoPopup(textLvlReq, null);
                }
                else
                if (VirtualCurrencyManager.GetCurrencyBalance("GoldCoins") >= 10)
                { popupController.ShowBuyItemGoldPopup(10, () => BuyDoubleCash(), () => { }); }
                else
                {
                    popupController.ShowBuyItemNoEnoughtGoldPopup(10, () => { StartCoroutine(MenuController.instance.ShowShop(ShopEnum.GOLD, true)); }, () => { });
                }
                break;
            case BoostEnum.DOUBLE_EXPERIENCE:
                if (boostObj.LvLock > Global.Lvl)
                {
                    string textLvlReq = "这个额外的项目是 \n 解锁在等级 " + boostObj.LvLock.ToString() + ".\n你现在的等级是 " + Global.Lvl.ToString() + ".";
                    popupController.ShowInfoPopup(textLvlReq, null);
                }
                else
                if (VirtualCurrencyManager.GetCurrencyBalance("GoldCoins") >= 8)
                { popupController.ShowBuyItemGoldPopup(8, () => BuyDoubleExp(), () => { }); }
                else
                {
                    popupController.ShowBuyItemNoEnoughtGoldPopup(8, () => { StartCoroutine(MenuController.instance.ShowShop(ShopEnum.GOLD, true)); }, () => { });
                }
                break;
            case BoostEnum.DOUBLE_FATAL:
                if (boostObj.LvLock > Global.Lvl)
                {
                    string textLvlReq = "这个额外的项目是 \n 解锁在等级 " + boostObj.LvLock.ToString() + ".\n你现在的等级是 " + Global.Lvl.ToString() + ".";
                    popupController.ShowInfoPopup(textLvlReq, null);
                }
                else
                if (VirtualCurrencyManager.GetCurrencyBalance("GoldCoins") >= 5)
                {
                    popupController.ShowBuyItemGoldPopup(5, () => BuyDoubleFatal(), () => { });
                }
                else
                {
                    popupController.ShowBuyItemNoEnoughtGoldPopup(5, () => { StartCoroutine(MenuController.instance.ShowShop(ShopEnum.GOLD, true)); }, () => { });
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// A consumable purchase debits gold, adds 2 uses to the stored count and refreshes the labels;
    /// here the price is 5.
    /// </summary>
    private void BuyDoubleFatal()
    {
        VirtualCurrencyManager.DebitCurrencyBalance("GoldCoins", 5);
        Global.AddBoostAmount(BoostEnum.DOUBLE_FATAL, 2);
        UpdateBoostAmount();
    }

    private void BuyDoubleExp()
    {
        VirtualCurrencyManager.DebitCurrencyBalance("GoldCoins", 8);
        Global.AddBoostAmount(BoostEnum.DOUBLE_EXPERIENCE, 2);
        UpdateBoostAmount();
    }

    private void BuyFireRateUp()
    {
        VirtualCurrencyManager.DebitCurrencyBalance("GoldCoins", 6);
        Global.AddBoostAmount(BoostEnum.FIRE_RATE_UP, 2);
        UpdateBoostAmount();
    }

    private void BuyPowerUp()
    {
        VirtualCurrencyManager.DebitCurrencyBalance("GoldCoins", 8);
        Global.AddBoostAmount(BoostEnum.POWER_UP, 2);
        UpdateBoostAmount();
    }

    private void BuyDoubleCash()
    {
        VirtualCurrencyManager.DebitCurrencyBalance("GoldCoins", 10);
        // 10 gold buys 2 double-cash uses, matching the balance check of 10 in Buy.
        Global.AddBoostAmount(BoostEnum.DOUBLE_CASH, 2);
        UpdateBoostAmount();
    }

    private void BuyArmorPiercingBullet()
    {
        VirtualCurrencyManager.DebitCurrencyBalance("GoldCoins", 500);
        // The permanent purchase writes -1, which Init reads when Clear rebuilds the row without
        // this card.
        Global.SetBoostAmountICloude(BoostEnum.ARMOR_PIERCING_BULLET, -1);
        Clear();
        UpdateBoostAmount();
    }

    private void BuyNoReload()
    {
        VirtualCurrencyManager.DebitCurrencyBalance("GoldCoins", 300);
        Global.SetBoostAmountICloude(BoostEnum.NO_RELOAD, -1);
        Clear();
        UpdateBoostAmount();
    }

    private void BuyInfiBullets()
    {
        VirtualCurrencyManager.DebitCurrencyBalance("GoldCoins", 1000);
        // Clear must come after the -1 write, or Init would still build the card at index 0.
        Global.SetBoostAmountICloude(BoostEnum.INFINITE_BULLETS, -1);
        Clear();
        UpdateBoostAmount();
    }
}
