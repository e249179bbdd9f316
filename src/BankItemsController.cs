/*
 * Runs a horizontally scrolling shop strip of bank packs for one currency. Init builds one
 * BankItem per pack key, fills in its purchase value, sprite, amounts and name, and sets items,
 * the lowest whole scroll offset. actualPosition is the scroll offset in item widths, and every
 * change to it lays out all items through AdjustPosition. The touch callbacks drag the strip, turn
 * a quick release into a kick that Update decays, and treat a short, still tap as a purchase
 * through Buy; SetAtNearest then eases the strip onto a whole offset. Init must run before Show or
 * any touch, since they read BankItems.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BankItemsController : ShopPosition
{
	public CurrencyEnum currency;
	/// <summary>
	/// 1-based index that MoveToFocus scrolls to: 1 gives offset 0 and 3 gives offset -2.
	/// </summary>
	public static int BankFocus = 1;
    public GameObject BankItemPrefab;
    private BankItem[] BankItems;
    public UpperBarcontroller upperBarcontroller;
    public static BankItemsController instance;

    string[] IAPKeysGold = { "GOLDIAP1", "GOLDIAP2", "GOLDIAP3", "GOLDIAP4", "GOLDIAP5" };
    string[] IAPValuesGold = { "GOLD75", "GOLD450", "GOLD1400", "GOLD4000", "GOLD7200" };

    string[] IAPKeysSilver = { "SILVERIAP1", "SILVERIAP2", "SILVERIAP3", "SILVERIAP4", "SILVERIAP5" };
    string[] IAPValuesSilver = { "SILVER37500", "SILVER225000", "SILVER700000", "SILVER2000000", "SILVER3600000" };

    private string[] IAPKeys;
    private string[] IAPValues;
    public Sprite[] bankSpritesGold;
    public Sprite[] bankSpritesSilver;
    private Sprite[] bankSprites;

    public AudioSource ClickSound;


    /// <summary>
    /// Scroll speed in item widths per frame, set on a fast release and decayed in Update.
    /// </summary>
    float kick;
    /// <summary>
    /// Negated pointer viewport x times 5 at the last sample, so adding the current scaled x gives
    /// the move since then.
    /// </summary>
    float startPosition;
    int OldActualPosition;
    float time;
    bool onTouch;
    string tag;
    void Start()
    {
        instance = this;
        tag = "[BankItemsController] ";
    }

    public void Show()
    {
        Global.ShopEntry++;
        StartCoroutine(MoveToFocus());
    }

    Vector3 AdjustPosition(float i)
    {
        // Each index sits 320 units right of the previous one; with actualPosition -2, item 2
        // lands at x = -230 and item 3 at x = 90.
        Vector3 p = new Vector3(-230f + 320f * i, -100f, -1f);
        return p;
    }

    IEnumerator MoveToFocus()
    {
        yield return null;
        // Steps 0.1 of the distance from the starting position per frame until within 0.1, then
        // snaps; already within 0.1 of the target the loop never runs.
        float step = (-(BankFocus - 1) - actualPosition) * 0.1f;
        while (Mathf.Abs(actualPosition - -(BankFocus - 1)) > 0.1)
        {
            actualPosition += step;

            for (int i = 0; i < BankItems.Length; i++)
            {
                BankItems[i].gameObject.transform.localPosition = AdjustPosition(actualPosition + i);
            }
            yield return null;
        }

        actualPosition = -(BankFocus - 1);
    }

    void Update()
    {
        // While the kick exceeds 0.02 the strip coasts and loses a tenth of its speed each frame,
        // so 0.5 becomes 0.45 and then 0.405.
        if (Mathf.Abs(kick) > 0.02f)
        {
            OldActualPosition = (int)actualPosition;
            actualPosition += kick;

            // Coasting more than 0.4 past either end stops the kick and lets SetAtNearest pull the
            // strip back into [-items, 0].
            if (actualPosition > 0.4)
            {
                kick = 0;
                StartCoroutine("SetAtNearest");
            }

            if (actualPosition < -(double)items - 0.4)
            {
                kick = 0;
                StartCoroutine("SetAtNearest");
            }

            kick -= kick / 10;

            for (int i = 0; i < BankItems.Length; i++)
            {

                BankItems[i].gameObject.transform.localPosition = AdjustPosition(actualPosition + i);

            }
        }

        else if (kick != 0f && !onTouch)
        {
            // Once the kick has faded and no finger is down, the strip snaps; while touching, a
            // small kick is left for OnTouchUp1 to judge.
            kick = 0f;
            StartCoroutine("SetAtNearest");
        }
    }

    /// <summary>
    /// Clamps f to [-items - 0.5, 0.4] and re-samples startPosition so that a following drag
    /// measures from here.
    /// </summary>
    public override void SetPosition(float f)
    {
        actualPosition = f;

        if (actualPosition > 0.4f)
        {
            actualPosition = 0.4f;
        }

        else if (actualPosition < -items - 0.5f)
        {
            actualPosition = -items - 0.5f;
        }

        startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).x * 5;

        for (int i = 0; i < BankItems.Length; i++)
        {
            BankItems[i].gameObject.transform.localPosition = AdjustPosition(actualPosition + i);
        }
    }

    public void Init()
    {
        // Only GoldCoins and NormalCoins select tables, and the chosen sprite array needs at least
        // as many entries as there are keys.
        if (currency == CurrencyEnum.GoldCoins)
        {
            IAPKeys = IAPKeysGold;
            IAPValues = IAPValuesGold;
            bankSprites = bankSpritesGold;
        }
        else if (currency == CurrencyEnum.NormalCoins)
        {
            IAPKeys = IAPKeysSilver;
            IAPValues = IAPValuesSilver;
            bankSprites = bankSpritesSilver;
        }

        BankItems = new BankItem[IAPKeys.Length];

        for (int i = 0; i < IAPKeys.Length; i++)
        {
            Vector3 p = AdjustPosition(i);
            GameObject newItem = Instantiate(BankItemPrefab, p, gameObject.transform.rotation);
            newItem.transform.parent = gameObject.transform;
            newItem.transform.localPosition = p;
            BankItems[i] = newItem.GetComponent<BankItem>();
            BankItems[i].PutchaseID = IAPValues[i];
            BankItems[i].ID = i;
            BankItems[i].bankItemController = this;
            BankItems[i].MoneyPlaceHolder.sprite = bankSprites[i];

            // The key prefix, not the currency field, picks which PurchaseData getters fill the
            // fake and real amounts.
            if (IAPKeys[i].StartsWith("GOLD"))
            {
                BankItems[i].FakeCurrency.text = "x" + PurchaseData.GetFakeGold(BankItems[i].PutchaseID);
                BankItems[i].RealCurrency.text = "x" + PurchaseData.GetRealGold(BankItems[i].PutchaseID);
                BankItems[i].Name.text = ShopData.GetGoldNames(i);
            }
            else if (IAPKeys[i].StartsWith("SILVER"))
            {
                BankItems[i].FakeCurrency.text = "x" + PurchaseData.GetFakeSilver(BankItems[i].PutchaseID);
                BankItems[i].RealCurrency.text = "x" + PurchaseData.GetRealSilver(BankItems[i].PutchaseID);
                BankItems[i].Name.text = ShopData.GetSilverNames(i);
            }

            BankItems[i].Init();

        }
        // With five packs, a ratio at or below 1.6842105 gives items = 2 and a wider screen gives
        // 1.
        if ((float)Screen.width / Screen.height <= 1.6842105f )
        {
            items = BankItems.Length - 3;
        }
        else
        {
            items = BankItems.Length - 4;
        }


    }



    /// <summary>
    /// Halts any running snap so it does not fight the finger, then records the press time and
    /// pointer.
    /// </summary>
    public void OnTouchDown1()
    {
        StopCoroutine("SetAtNearest");
        time = Time.time;
        onTouch = true;
        startPosition = (-Camera.main.ScreenToViewportPoint(Input.mousePosition).x) * 5;
    }

    public void OnTouchDrag1()
    {
        // Adds the pointer move since the last sample, with a full screen width counting as 5
        // items; moving 0.1 of the width right adds 0.5.
        actualPosition += startPosition + (Camera.main.ScreenToViewportPoint(Input.mousePosition).x) * 5;
         
        if (actualPosition > 0.4f)
        {
            actualPosition = 0.4f;
        }
        else if (actualPosition < -items - 0.4f)
        {
            actualPosition = -items - 0.4f;
        }

        startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).x * 5;

        for (int i = 0; i < BankItems.Length; i++)
        {
            BankItems[i].gameObject.transform.localPosition = AdjustPosition(actualPosition + i);
        }
    }

    /// <summary>
    /// A release within 0.4 s turns the last sampled move into a kick. Within 0.2 s and with a kick
    /// below about 0.08, it counts as a tap: the strip snaps and purchasableId is bought. A kick
    /// below 0.01 just snaps, and anything larger is left for Update to coast.
    /// </summary>
    public void OnTouchUp1(string purchasableId)
    {
        if (Time.time - time < 0.4f)
        {
            kick = startPosition + Camera.main.ScreenToViewportPoint(Input.mousePosition).x * 5;

        }

        if (Time.time - time < 0.2f && Mathf.Abs(kick) < 0.08001f)
        {
            kick = 0f;
            StartCoroutine("SetAtNearest");

            Buy(purchasableId);
            
        }

        if (Mathf.Abs(kick) < 0.01f)
        {
            kick = 0f;
            StartCoroutine("SetAtNearest");
        }

        onTouch = false;
    }


    /// <summary>
    /// Moves 0.08 per frame toward the nearest whole offset inside [-items, 0]. It restarts itself
    /// by name each frame, so StopCoroutine("SetAtNearest") can halt it. From 0.3 it steps through
    /// 0.22, 0.14, 0.06 and -0.02, and once within 0.05 it rounds to 0.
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

        for (int i = 0; i < BankItems.Length; i++)
        {

            BankItems[i].gameObject.transform.localPosition = AdjustPosition(actualPosition + i);
        }

    }

    /// <summary>
    /// Builds analytics parameters with the current balances, level and previous mission index, then
    /// asks the store; a paid pack adds its gold and silver from the IAPS sheet.
    /// </summary>
    public void Buy(string purchasableId)
    {
        Firebase.Analytics.Parameter[] parameters = {
                    new Firebase.Analytics.Parameter("purchase_id", purchasableId),
                    new Firebase.Analytics.Parameter("hard_amount", VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString())),
                    new Firebase.Analytics.Parameter("soft_amount", VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString())),
                    new Firebase.Analytics.Parameter("level_amount", Global.Lvl),
                    new Firebase.Analytics.Parameter("last_played_mission_id", MissionData.MissionToRun - 1)
                };
        // Credits happen inside the callback given to Billing.Purchase, and the upper bar
        // refreshes after both balances change.
        Billing.Purchase(PurchaseData.GetIAPID(purchasableId), () =>
        {
            VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.GoldCoins.ToString(), PurchaseData.GetRealGold(purchasableId));
            VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), PurchaseData.GetRealSilver(purchasableId));
            UpperBarcontroller.UpdateUpperBarStats();
        });
    }

    
}
