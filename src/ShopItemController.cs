/*
 * Builds and drives a horizontally swiped carousel of bundles bought with gold coins. Start
 * publishes the static instance, clones one ShopItem card per ShopItemObject, and shows the medkit
 * and grenade counts. Cards forward their touches here. A drag moves actualPosition directly, a
 * quick release sets a kick that Update decays every frame, and SetAtNearest then eases the row
 * onto a whole-number stop. A short tap with little movement calls Buy, which checks the gold
 * balance, shows a confirm or not-enough popup, and on confirm debits gold and adds to the global
 * counts. ShopScrollBar reads and sets actualPosition through the ShopPosition base.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityStandardAssets.CrossPlatformInput;

public class ShopItemController : ShopPosition
{
    public static ShopItemController instance;


    public GameObject ItemsHolder;
    public GameObject ShopItemPrefab;
    public PopupController popupController;
    public UpperBarcontroller upperBarcontroller;

    /// <summary>
    /// Velocity in card widths per frame. Update adds it to actualPosition and shrinks it by a
    /// tenth each frame.
    /// </summary>
    float kick;
    /// <summary>
    /// Last pointer x in viewport units times -5. Adding the current x times 5 gives the movement
    /// in card widths, so a swipe across the whole screen moves five cards.
    /// </summary>
    float startPosition;
    /// <summary>
    /// Time.time at the press. OnTouchUp1 compares against it to tell a tap or flick from a slow
    /// drag.
    /// </summary>
    float time;
    /// <summary>
    /// True between press and release, so that Update does not snap the row while a finger is still
    /// down.
    /// </summary>
    bool onTouch;

    public int ID;

    /// <summary>
    /// Card i is always drawn at slot actualPosition + i.
    /// </summary>
    private ShopItem[] ShopItems;


    public ShopItemObject[] shopItemObjects;

    public TextMesh MedkitAmount;

    public TextMesh GranadeAmount;

    public AudioSource ClickSound;

    // Use this for initialization
    void Start()
    {
        instance = this;
        Init();
        UpdateAmount();
    }

    public void UpdateAmount()
    {
        MedkitAmount.text = "x" + Global.Medkit.ToString();
        GranadeAmount.text = "x" + Global.Grenade.ToString();
        if (upperBarcontroller != null)
        {
            upperBarcontroller.UpdateStats();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Below 0.02 card widths per frame the momentum counts as spent.
        if (Mathf.Abs(kick) > 0.02f)
        {          
            actualPosition += kick;

            // Overshooting half a card... more precisely 0.4 cards past the first or last stop
            // drops the momentum and starts the snap back. For example, with items = 5 the lower
            // limit is -5.4.
            if (actualPosition > 0.4)
            {
                kick = 0;
                StartCoroutine("SetAtNearest");
            }
            if (actualPosition < -items - 0.4)
            {
                kick = 0;
                StartCoroutine("SetAtNearest");
            }
            // This equals kick *= 0.9. A flick of 0.3 becomes 0.27, then 0.243, and falls under
            // 0.02 after 26 frames.
            kick -= kick / 10;

            for (int i = 0; i < ShopItems.Length; i++)
            {
                ShopItems[i].gameObject.transform.localPosition = AdjustPosition(actualPosition + i);
            }
        }
        else
        {
            // Once the row has coasted to a stop and no finger is down, it snaps to the nearest
            // card.
            if (kick != 0 && !onTouch)
            {
                kick = 0;
                StartCoroutine("SetAtNearest");
            }
        }
    }

    Vector3 AdjustPosition(float i)
    {
        // Card slots are 320 units apart in ItemsHolder space, with slot 0 at x = -230. For
        // example, card 2 at actualPosition -1.5 sits at slot 0.5, which is x = -70.
        Vector3 position = new Vector3(-230f + 320f * (i), -100, -1);
        return position;
    }

    public override void SetPosition(float f)
    {
        // Called by the scroll bar. It clamps to at most 0.4 and to no lower than half a card past
        // the last stop, then redraws every card.
        actualPosition = f;

        if (actualPosition > 0.4f)
        {
            actualPosition = 0.4f;
        }
        else if (actualPosition < -items - 0.5f)
        {
            actualPosition = -items - 0.5f;
        }

        // Re-basing the pointer here means a drag that follows continues from the new position
        // without a jump.
        startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).x * 5;

        for (int j = 0; j < ShopItems.Length; j++)
        {
            ShopItems[j].gameObject.transform.localPosition = AdjustPosition(actualPosition + j);
        }
    }

    void Init()
    {
        // Cards are created in order, so each card's ID equals its array index and its ShopData
        // name index.
        ShopItems = new ShopItem[shopItemObjects.Length];
        for (int i = 0; i < shopItemObjects.Length; i++)
        {
            Vector3 pos = AdjustPosition(i);
            GameObject newItem = Instantiate(ShopItemPrefab, pos, gameObject.transform.rotation);
            newItem.transform.parent = ItemsHolder.transform;
            // The spawn position was given in world space, so after parenting the same numbers are
            // reapplied as the local slot position.
            newItem.transform.localPosition = pos;

            ShopItems[i] = newItem.GetComponent<ShopItem>();
            ShopItems[i].shopItemController = this;
            ShopItems[i].ID = i;
            ShopItems[i].Cost.text = shopItemObjects[i].Cost.ToString();


            ShopItems[i].ShopItemPlaceHolderFirst.sprite = shopItemObjects[i].FirstSprite;

            ShopItems[i].ShopItemAmountFirst.text = "x" + shopItemObjects[i].FirstAmount.ToString();

            ShopItems[i].name.text = ShopData.GetItemsNames(i);
            // A bundle without a second sprite hides the card's whole second item group.
            if (shopItemObjects[i].SecondSprite != null)
            {
                ShopItems[i].ShopItemPlaceHolderSecond.sprite = shopItemObjects[i].SecondSprite;
                ShopItems[i].ShopItemAmountSecond.text = "x" + shopItemObjects[i].SecondAmount.ToString();
            }
            else
            {
                ShopItems[i].SecondGameObject.SetActive(false);
            }
        }

        // items counts the stops past the first one. Stop -items places card N-3 at slot 0,
        // leaving three cards visible on screens at or below this width-to-height ratio and four
        // on wider ones. For example, with N = 8 the result is items = 5 or items = 4.
        if ((float)Screen.width / Screen.height <= 1.6842105f)
        {
            items = ShopItems.Length - 3;
        }
        else
        {
            items = ShopItems.Length - 4;
        }
    }

    public void OnTouchDown1()
    {
        // The snap is always started by name, so this stops it.
        StopCoroutine("SetAtNearest");

        // Starts the tap timer and marks the finger as down.
        time = Time.time;
        onTouch = true;

        startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).x * 5;
    }

    public void OnTouchDrag1()
    {

        // The pointer delta since the last event, in card widths. For example, moving from x 0.30
        // to 0.34 adds 0.2.
        actualPosition += (startPosition + (Camera.main.ScreenToViewportPoint(Input.mousePosition).x * 5));

        if (actualPosition > 0.4f)
        {
            actualPosition = 0.4f;
        }
        else if (actualPosition < -items - 0.4f)
        {
            actualPosition = -items - 0.4f;
        }
        // Re-bases the pointer so the next drag event adds only new movement.
        startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).x * 5;

        for (int j = 0; j < ShopItems.Length; j++)
        {
            ShopItems[j].gameObject.transform.localPosition = AdjustPosition(actualPosition + j);
        }
    }

    public void OnTouchUp1(int id)
    {

        // A release within 0.4 s of the press turns the last pointer movement into momentum. A
        // slower release leaves kick as it was.
        if (Time.time - time < 0.4f)
        {
            kick = (startPosition + (Camera.main.ScreenToViewportPoint(Input.mousePosition).x * 5));
        }
        // A tap is a release within 0.3 s whose last movement is under 0.0801 card widths, which
        // is about 1.6% of the screen width.
        if ((Time.time - time < 0.3f && Mathf.Abs(kick) < 0.0801f))
        {
            Buy(id);
        }
        // With almost no momentum the snap starts at once. Otherwise Update coasts the row and
        // snaps when the kick fades.
        if (Mathf.Abs(kick) < 0.01f)
        {
            kick = 0;
            StartCoroutine("SetAtNearest");
        }

        onTouch = false;
    }

    /// <summary>
    /// The target is actualPosition clamped to [-items, 0] and rounded. Each frame moves 0.08
    /// toward the target and restarts this coroutine until the row is within 0.05, then rounds.
    /// Trace: -2.3 targets -2 and steps through -2.22, -2.14, -2.06 and -1.98, which rounds to -2.
    /// </summary>
    public IEnumerator SetAtNearest()
    {
        if (actualPosition - Mathf.RoundToInt(Mathf.Clamp(actualPosition, -items, 0)) > 0.05)
        {
            actualPosition -= 0.08f;
            yield return null;
            StartCoroutine("SetAtNearest");
        }
        else if (actualPosition - Mathf.RoundToInt(Mathf.Clamp(actualPosition, -items, 0)) < -0.05)
        {
            actualPosition += 0.08f;
            yield return null;
            StartCoroutine("SetAtNearest");
        }
        else
        {
            kick = 0;
            actualPosition = Mathf.RoundToInt(actualPosition);
        }

        // Redraws the cards after every step so the snap is visible frame by frame.
        for (int j = 0; j < ShopItems.Length; j++)
        {
            ShopItems[j].gameObject.transform.localPosition = AdjustPosition(actualPosition + j);
        }
        yield break;
    }

    /// <summary>
    /// The case number is the card ID, and each case has a fixed gold price and reward. The balance
    /// is checked when the popup opens, but gold is debited only inside the confirm callback. The
    /// cancel callbacks do nothing. A shortfall popup's confirm opens the gold shop. IDs above 7
    /// only play the click and refresh the stats.
    /// </summary>
    public void Buy(int id)
    {
        ClickSound.Play();
        switch (id)
        {
            case 0:
                if(VirtualCurrencyManager.GetCurrencyBalance("GoldCoins") >= 50)
                {
                    // Case 0 costs 50 gold and gives 10 grenades and 10 medkits. UpdateAmount
                    // refreshes the counters after the change.
                    popupController.ShowBuyItemGoldPopup(50, () => {
                        VirtualCurrencyManager.DebitCurrencyBalance("GoldCoins", 50);
                        Global.Grenade += 10;
                        Global.Medkit += 10;
                        UpdateAmount();
                    }, () => { });
                }
                else
                {
                    popupController.ShowBuyItemNoEnoughtGoldPopup(50, () => {
                        StartCoroutine(MenuController.instance.ShowShop(ShopEnum.GOLD, true));
                    }, () => { });
                }
                break;

            case 1:
                if (VirtualCurrencyManager.GetCurrencyBalance("GoldCoins") >= 17)
                {
                    popupController.ShowBuyItemGoldPopup(17, () => {
                        VirtualCurrencyManager.DebitCurrencyBalance("GoldCoins", 17);
                        Global.Grenade += 3;
                        Global.Medkit += 3;
                        UpdateAmount();
                    }, () => { });
                }
                else
                {
                    popupController.ShowBuyItemNoEnoughtGoldPopup(17, () => {
                        StartCoroutine(MenuController.instance.ShowShop(ShopEnum.GOLD, true));
                    }, () => { });
                }
                break;

            case 2:
                if (VirtualCurrencyManager.GetCurrencyBalance("GoldCoins") >= 33)
                {
                    popupController.ShowBuyItemGoldPopup(33, () => {
                        VirtualCurrencyManager.DebitCurrencyBalance("GoldCoins", 33);
                        Global.Grenade += 10;
                        UpdateAmount();
                    }, () => { });
                }
                else
                {

                    popupController.ShowBuyItemNoEnoughtGoldPopup(33, () => {
                        StartCoroutine(MenuController.instance.ShowShop(ShopEnum.GOLD, true));
                    }, () => { });
                }
                break;

            case 3:
                if (VirtualCurrencyManager.GetCurrencyBalance("GoldCoins") >= 24)
                {
                    popupController.ShowBuyItemGoldPopup(24, () => {
                        VirtualCurrencyManager.DebitCurrencyBalance("GoldCoins", 24);
                        Global.Medkit += 10;
                        UpdateAmount();
                    }, () => { });
                }
                else
                {

                    popupController.ShowBuyItemNoEnoughtGoldPopup(24, () => {
                        StartCoroutine(MenuController.instance.ShowShop(ShopEnum.GOLD, true));
                    }, () => { });
                }
                break;

            case 4:
                if (VirtualCurrencyManager.GetCurrencyBalance("GoldCoins") >= 11)
                {
                    popupController.ShowBuyItemGoldPopup(11, () => {
                        VirtualCurrencyManager.DebitCurrencyBalance("GoldCoins", 11);
                        Global.Grenade += 3;
                        UpdateAmount();
                    }, () => { });
                }
                else
                {
                    popupController.ShowBuyItemNoEnoughtGoldPopup(11, () => {
                        StartCoroutine(MenuController.instance.ShowShop(ShopEnum.GOLD, true));
                    }, () => { });
                }
                break;

            case 5:
                if (VirtualCurrencyManager.GetCurrencyBalance("GoldCoins") >= 8)
                {
                    popupController.ShowBuyItemGoldPopup(8, () => {
                        VirtualCurrencyManager.DebitCurrencyBalance("GoldCoins", 8);
                        Global.Medkit += 3;
                        UpdateAmount();
                    }, () => { });
                }
                else
                {
                    popupController.ShowBuyItemNoEnoughtGoldPopup(8, () => {
                        StartCoroutine(MenuController.instance.ShowShop(ShopEnum.GOLD, true));
                    }, () => { });
                }
                break;

            case 6:
                if (VirtualCurrencyManager.GetCurrencyBalance("GoldCoins") >= 4)
                {
                    popupController.ShowBuyItemGoldPopup(4, () => {
                        VirtualCurrencyManager.DebitCurrencyBalance("GoldCoins", 4);
                        Global.Grenade += 1;
                        UpdateAmount();
                    }, () => { });
                }
                else
                {
                    popupController.ShowBuyItemNoEnoughtGoldPopup(4, () => {
                        StartCoroutine(MenuController.instance.ShowShop(ShopEnum.GOLD, true));
                    }, () => { });
                }
                break;

            case 7:
                if (VirtualCurrencyManager.GetCurrencyBalance("GoldCoins") >= 3)
                {
                    popupController.ShowBuyItemGoldPopup(3, () => {
                        // Enum ToString yields the member name "GoldCoins", the same key the other
                        // cases pass as a literal.
                        VirtualCurrencyManager.DebitCurrencyBalance(CurrencyEnum.GoldCoins.ToString(), 3);
                        Global.Medkit += 1;
                        UpdateAmount();
                    }, () => { });
                }
                else
                {
                    popupController.ShowBuyItemNoEnoughtGoldPopup(3, () => {
                        StartCoroutine(MenuController.instance.ShowShop(ShopEnum.GOLD, true));
                    }, () => { });
                }
                break;

        }
        // This runs as soon as the popup is shown, before any confirm. The confirm callbacks
        // therefore refresh again through UpdateAmount after the debit.
        upperBarcontroller.UpdateStats();
    }
}
