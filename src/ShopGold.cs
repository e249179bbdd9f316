/*
 * Fills a scrolling store list with one entry for each in-app product of the chosen currency kind.
 * Awake initializes PurchaseData, finds the Viewport/Content transform that will hold the entries,
 * and then walks either the gold or the silver dictionary. For each key it asks PurchaseData for
 * the amount, the price and an optional description. Each entry is cloned from a prefab by one of
 * two CreateShopElement overloads, and the three-argument overload hides the description. The loop
 * counter picks the sprite, so sprites needs at least five images, one for each key.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class ShopGold : MonoBehaviour
{

    public GameObject ShopElementPrefab;
    /// <summary>
    /// Indexed by the position of an entry in the dictionary walk: the first key gets sprites[0],
    /// the fifth gets sprites[4].
    /// </summary>
    public Sprite[] sprites;

    public enum Type
    {
        Gold,
        Silver
    }

    /// <summary>
    /// Assigned in Awake, so CreateShopElement only works after Awake has run.
    /// </summary>
    private Transform parent;

    /// <summary>
    /// These four fields hold only the components of the most recently created element; every
    /// CreateShopElement call overwrites them.
    /// </summary>
    private Text title;
    private Text description;
    private Text buttonText;
    private Image image;

    public Type type = Type.Gold;

    /// <summary>
    /// Only the keys are read in this file, as lookup keys for PurchaseData. The values are not
    /// used here.
    /// </summary>
    public static Dictionary<string, string> InAppsGold = new Dictionary<string, string>()
    {
        {"GOLD75","com.syrivex.and.zombie_shooting_game.iap.gold_75"},
        {"GOLD450", "com.syrivex.and.zombie_shooting_game.iap.gold_450"},
        {"GOLD1400", "com.syrivex.and.zombie_shooting_game.iap.gold1400"},
        {"GOLD4000", "com.syrivex.and.zombie_shooting_game.iap.gold4000"},
        {"GOLD7200","com.syrivex.and.zombie_shooting_game.iap.gold7200"}
    };

    public static Dictionary<string, string> InAppsSilver = new Dictionary<string, string>()
    {
        {"SILVER37500","com.syrivex.and.zombie_shooting_game.iap.cash37500"},
        {"SILVER225000", "com.syrivex.and.zombie_shooting_game.iap.cash225000"},
        {"SILVER700000", "com.syrivex.and.zombie_shooting_game.iap.cash700000"},
        {"SILVER2000000", "com.syrivex.and.zombie_shooting_game.iap.cash2000000" },
        {"SILVER3600000", "com.syrivex.and.zombie_shooting_game.iap.cash3600000" }
    };

    void Awake()
    {

        PurchaseData.Initialize();

        parent = transform.Find("Viewport").Find("Content");
        if (type == Type.Gold)
        {
            int index = 0;
            foreach (KeyValuePair<string, string> entry in InAppsGold)
            {
                // A null or empty description selects the overload that hides the Description
                // object instead of showing blank text.
                if (String.IsNullOrEmpty(PurchaseData.GetDesc(entry.Key)))
                {
                    CreateShopElement(PurchaseData.GetRealGold(entry.Key).ToString(), PurchaseData.GetRealPriceInUSD(entry.Key).ToString(), index);
                }
                else
                {
                    CreateShopElement(PurchaseData.GetRealGold(entry.Key).ToString(), PurchaseData.GetDesc(entry.Key), PurchaseData.GetRealPriceInUSD(entry.Key).ToString(), index);
                }
                // The counter advances once per key, so the nth entry shows sprite n.
                index++;
            }
        }
        else if (type == Type.Silver)
        {
            int index = 0;
            foreach (KeyValuePair<string, string> entry in InAppsSilver)
            {
                if (String.IsNullOrEmpty(PurchaseData.GetDesc(entry.Key)))
                {
                    CreateShopElement(PurchaseData.GetRealGold(entry.Key).ToString(),PurchaseData.GetRealPriceInUSD(entry.Key).ToString(), index);
                }
                else
                {
                    CreateShopElement(PurchaseData.GetRealGold(entry.Key).ToString(), PurchaseData.GetDesc(entry.Key), PurchaseData.GetRealPriceInUSD(entry.Key).ToString(), index);
                }
                index++;
            }
        }
    }

    public void CreateShopElement(string Title, string Description, string ButtonText, int imageNumber)
    {
        // The clone starts at the prefab's own world position and is then reparented.
        GameObject element = Instantiate(ShopElementPrefab, ShopElementPrefab.transform.position, Quaternion.identity);
        // Setting transform.parent keeps the clone's world position; any layout on Content
        // arranges it from there.
        element.transform.parent = parent.transform;
        title = element.transform.Find("Title").GetComponent<Text>();
        title.text = Title;
        description = element.transform.Find("Description").GetComponent<Text>();
        description.text = Description;
        buttonText = element.transform.Find("Button").Find("ButtonText").GetComponent<Text>();
        buttonText.text = ButtonText;
        image = element.transform.Find("Image").GetComponent<Image>();
        image.sprite = sprites[imageNumber];
        // The clone copies the prefab's active state, so this makes it visible even if the prefab
        // itself is kept inactive.
        element.SetActive(true);
    }
    
    public void CreateShopElement(string Title, string ButtonText, int imageNumber)
    {
        GameObject element = Instantiate(ShopElementPrefab, ShopElementPrefab.transform.position, Quaternion.identity);
        element.transform.parent = parent.transform;
        title = element.transform.Find("Title").GetComponent<Text>();
        title.text = Title;
        description = element.transform.Find("Description").GetComponent<Text>();
        // Deactivating the text object lets the layout drop it, rather than leaving an empty line.
        description.gameObject.SetActive(false);
        buttonText = element.transform.Find("Button").Find("ButtonText").GetComponent<Text>();
        buttonText.text = ButtonText;
        image = element.transform.Find("Image").GetComponent<Image>();
        image.sprite = sprites[imageNumber];
        element.SetActive(true);
    }
}
