/*
 * Every frame, writes the balance of the chosen currency, looked up by its enum name such as
 * "GoldCoins", into the TextMesh if one is assigned.
 */
using UnityEngine;

public class WriteCurrency : MonoBehaviour {

    public CurrencyEnum currency;

    public TextMesh currencytext;	
	// Update is called once per frame
	void Update () 
	{
        UpdateCurrency();
    }

    public void UpdateCurrency()
    {
        if (currencytext != null)
            currencytext.text = VirtualCurrencyManager.GetCurrencyBalance(currency.ToString()).ToString();
    }
}
