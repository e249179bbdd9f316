/*
 * Connects the game to Tapjoy placements and currency: it opens the offerwall on request and
 * credits the gold coins the service reports. OnEnable keeps a single instance that lasts across
 * scenes, subscribes handlers to the static placement and currency events, preloads the video
 * placement, creates the offerwall placement and asks for the balance. ShowOfferwall requests
 * offerwall content, and the request-success or content-ready handler then shows it. Balance and
 * spend responses store the latest total in lastBalance, so the award handler credits only the
 * difference, while earned-currency events credit their amount directly.
 */
using UnityEngine;
using UnityEngine.UI;
using TapjoyUnity;

public class PlacementOfferwall : MonoBehaviour
{
    public static PlacementOfferwall instance;
    /// <summary>
    /// The request handler compares placement names against this one; on a match with content it
    /// sets contentIsReadyForPlacement instead of showing anything.
    /// </summary>
    public string samplePlacementName = "offerwall";
    public TJPlacement directPlayPlacement;
    public TJPlacement offerwallPlacement;
    public TJPlacement samplePlacement;

    public bool shouldPreload = false;
    /// <summary>
    /// Set when content for samplePlacementName is available, and cleared whenever any placement is
    /// dismissed.
    /// </summary>
    public bool contentIsReadyForPlacement = false;

    private GUIStyle inputStyle;
    private GUIStyle headerStyle;
    private GUIStyle outputStyle;
    /// <summary>
    /// Status text that most handlers write; this class only stores it.
    /// </summary>
    public string output = string.Empty;
    private int fontSize = 20;
    // The last total the currency service reported.
    private int lastBalance;

    /// <summary>
    /// The first copy becomes the instance, subscribes and survives scene loads; a later copy (from
    /// the scene loaded again) is destroyed, so earned currency is credited once.
    /// </summary>
    void OnEnable()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
            return;
        }

        // Only the kept instance gets this far. The handlers added below go onto static events and
        // stay attached across scene loads until OnDisable removes them.
        DontDestroyOnLoad(gameObject);
        // Subscribe TJPlacement delegates
        TJPlacement.OnRequestSuccess += HandlePlacementRequestSuccess;
        TJPlacement.OnRequestFailure += HandlePlacementRequestFailure;
        TJPlacement.OnContentReady += HandlePlacementContentReady;
        TJPlacement.OnContentShow += HandlePlacementContentShow;
        TJPlacement.OnContentDismiss += HandlePlacementContentDismiss;
        TJPlacement.OnPurchaseRequest += HandleOnPurchaseRequest;
        TJPlacement.OnRewardRequest += HandleOnRewardRequest;
        TJPlacement.OnVideoStart += HandleVideoStart;
        TJPlacement.OnVideoError += HandleVideoError;
        TJPlacement.OnVideoComplete += HandleVideoComplete;

        // Subscribe Tapjoy delegates
        Tapjoy.OnAwardCurrencyResponse += HandleAwardCurrencyResponse;
        Tapjoy.OnAwardCurrencyResponseFailure += HandleAwardCurrencyResponseFailure;
        Tapjoy.OnSpendCurrencyResponse += HandleSpendCurrencyResponse;
        Tapjoy.OnSpendCurrencyResponseFailure += HandleSpendCurrencyResponseFailure;
        Tapjoy.OnGetCurrencyBalanceResponse += HandleGetCurrencyBalanceResponse;
        Tapjoy.OnGetCurrencyBalanceResponseFailure +=
            HandleGetCurrencyBalanceResponseFailure;
        Tapjoy.OnEarnedCurrency += HandleEarnedCurrency;

        // Create TJPlacements
        if (directPlayPlacement == null)
        {
            // The video placement is requested at once, so its content is loading before it is
            // needed. The offerwall placement is only created here and is requested in
            // ShowOfferwall.
            directPlayPlacement = TJPlacement.CreatePlacement("video_unit");
            if (directPlayPlacement != null)
                directPlayPlacement.RequestContent();
        }

        if (offerwallPlacement == null)
        {
            offerwallPlacement = TJPlacement.CreatePlacement("offerwall");
        }

        InitUI();
        // Seeds lastBalance through HandleGetCurrencyBalanceResponse. The field starts at 0, and
        // award responses subtract that value until the answer arrives.
        Tapjoy.GetCurrencyBalance();
    }

    /// <summary>
    /// A duplicate destroyed in OnEnable still runs this method but never subscribed. Its removals
    /// match none of the kept instance's handlers, because each delegate is bound to its own
    /// object.
    /// </summary>
    void OnDisable()
    {
        // Unsubscribe TJPlacement delegates
        TJPlacement.OnRequestSuccess -= HandlePlacementRequestSuccess;
        TJPlacement.OnRequestFailure -= HandlePlacementRequestFailure;
        TJPlacement.OnContentReady -= HandlePlacementContentReady;
        TJPlacement.OnContentShow -= HandlePlacementContentShow;
        TJPlacement.OnContentDismiss -= HandlePlacementContentDismiss;
        TJPlacement.OnPurchaseRequest -= HandleOnPurchaseRequest;
        TJPlacement.OnRewardRequest -= HandleOnRewardRequest;
        TJPlacement.OnVideoStart -= HandleVideoStart;
        TJPlacement.OnVideoError -= HandleVideoError;
        TJPlacement.OnVideoComplete -= HandleVideoComplete;

        // Unsubscribe Tapjoy delegates
        Tapjoy.OnAwardCurrencyResponse -= HandleAwardCurrencyResponse;
        Tapjoy.OnAwardCurrencyResponseFailure -= HandleAwardCurrencyResponseFailure;
        Tapjoy.OnSpendCurrencyResponse -= HandleSpendCurrencyResponse;
        Tapjoy.OnSpendCurrencyResponseFailure -= HandleSpendCurrencyResponseFailure;
        Tapjoy.OnGetCurrencyBalanceResponse -= HandleGetCurrencyBalanceResponse;
        Tapjoy.OnGetCurrencyBalanceResponseFailure -=
            HandleGetCurrencyBalanceResponseFailure;
        Tapjoy.OnEarnedCurrency -= HandleEarnedCurrency;
    }
    public void ShowOfferwall()
    {
        // OnEnable has normally created the placement already, so this call usually sends a
        // content request, and the content is shown later in HandlePlacementRequestSuccess or
        // HandlePlacementContentReady. If the placement is null, this call only creates it.
        if (offerwallPlacement == null)
        {
            offerwallPlacement = TJPlacement.CreatePlacement("offerwall");
        }
        else
        {
            offerwallPlacement.RequestContent();
        }
    }
    /**
	 * TJPlacement Callback Events
	 */
    public void HandlePlacementRequestSuccess(TJPlacement placement)
    {
        // Only placements with content go further. The sample name sets the ready flag, the
        // offerwall is shown at once, and any other name, such as the video unit, is left loaded.
        if (placement.IsContentAvailable())
        {
            if (placement.GetName() == samplePlacementName)
            {
                output = "Content available for " + placement.GetName();
                contentIsReadyForPlacement = true;
            }
            else if (placement.GetName() == "offerwall")
            {
                placement.ShowContent();
            }
        }
        else
        {
            output = "No content available for " + placement.GetName();
        }
    }

    public void HandlePlacementRequestFailure(TJPlacement placement, string error)
    {
        output = "Request for " + placement.GetName() + " has failed because: " + error;
    }

    public void HandlePlacementContentReady(TJPlacement placement)
    {
        output = "HandlePlacementContentReady";
        // Only the offerwall the player asked for is shown; the video placement is only preloaded.
        if (placement.GetName() == "offerwall" && placement.IsContentAvailable())
            placement.ShowContent();
    }

    public void HandlePlacementContentShow(TJPlacement placement)
    {

    }

    public void HandlePlacementContentDismiss(TJPlacement placement)
    {
        // The balance is read again after any placement closes, so lastBalance matches the service
        // before the next award.
        Tapjoy.GetCurrencyBalance();
        contentIsReadyForPlacement = false;
        output = "TJPlacement " + placement.GetName() + " has been dismissed";
    }

    private void HandleOnPurchaseRequest(TJPlacement placement, TJActionRequest request, string productId)
    {
        // Marks the request as done for the SDK; this class grants no purchase here.
        request.Completed();
    }

    private void HandleOnRewardRequest(TJPlacement placement, TJActionRequest request, string itemId, int quantity)
    {
        // As with purchases, the reward request is only marked done and nothing is granted here.
        request.Completed();
    }

    /**
	 * TJC Balance Callback Events
	 */
    public void HandleAwardCurrencyResponse(string currencyName, int balance)
    {
        output = "Awarded Currency -- " + currencyName + " Balance: " + balance;
        // The response holds the new total, so the gold coins get the rise since the last balance.
        VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.GoldCoins.ToString(), balance - lastBalance);
        lastBalance = balance;
        UpperBarcontroller.UpdateUpperBarStats();
        Tapjoy.ShowDefaultEarnedCurrencyAlert();
    }

    public void HandleAwardCurrencyResponseFailure(string error)
    {

    }

    public void HandleGetCurrencyBalanceResponse(string currencyName, int balance)
    {
        output = currencyName + " Balance: " + balance;
        // Balance and spend answers only record the new total and credit nothing.
        lastBalance = balance;
    }

    public void HandleGetCurrencyBalanceResponseFailure(string error)
    {

    }

    public void HandleSpendCurrencyResponse(string currencyName, int balance)
    {
        output = currencyName + " Balance: " + balance;
        lastBalance = balance;
    }

    public void HandleSpendCurrencyResponseFailure(string error)
    {

    }

    public void HandleEarnedCurrency(string currencyName, int amount)
    {
        output = currencyName + " Earned: " + amount;
        // Unlike the award response, this amount is credited as it is, not as a difference, and
        // the popup then reports it.
        VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.GoldCoins.ToString(), amount);
        UpperBarcontroller.UpdateUpperBarStats();
        PopupController.instance.ShowInfoPopup("You've just erned " + amount.ToString() + " Gold.");
    }

    public void HandleVideoStart(TJPlacement placement)
    {

    }

    public void HandleVideoError(TJPlacement placement, string message)
    {

    }

    public void HandleVideoComplete(TJPlacement placement)
    {
    }

    /**
	 * UI Stuff
	 */
    void InitUI()
    {
        // Header style
        headerStyle = new GUIStyle();
        // Both styles use white, wrapped text at the same font size; the header is aligned left
        // and the output is centered.
        headerStyle.alignment = TextAnchor.MiddleLeft;
        headerStyle.normal.textColor = Color.white;
        headerStyle.wordWrap = true;
        headerStyle.fontSize = fontSize;

        // Output style
        outputStyle = new GUIStyle();
        outputStyle.alignment = TextAnchor.MiddleCenter;
        outputStyle.normal.textColor = Color.white;
        outputStyle.wordWrap = true;
        outputStyle.fontSize = fontSize;
    }

    void ResetCurrencyLabel()
    {
        output = "Updating Currency...";
    }

    string getDummySkuDetails()
    {
        // sku = this's the productID of the IAP we are showing
        // the price of the IAP product
        // name of the iAP product
        string sku = "3";
        string price = "$3.33";
        string title = "TITLE";
        string desc = "DESC";
        string type = "inapp";
        // Micros are millionths of the currency unit: 3.33 × 1,000,000 = 3,330,000, which matches
        // the price string.
        long priceMicros = 3330000;
        string priceCurrencyCode = "USD";

        // Builds a JSON object by concatenation with the keys title, price, type, description,
        // price_amount_micros, price_currency_code and productId; only price_amount_micros is
        // written unquoted, as a number.
        string skuDetailsString = @"{""title"":""" + title + @""",""price"":""" + price +
            @""",""type"":""" + type + @""",""description"":""" + desc
            + @""",""price_amount_micros"":" + priceMicros + @",""price_currency_code"":""" + priceCurrencyCode + @""",""productId"":""" + sku + @"""}";


        return skuDetailsString;
    }

    string getDummyPurchaseData()
    {
        return null;
    }

    string getDummyDataSignature()
    {
        return null;
    }
}
