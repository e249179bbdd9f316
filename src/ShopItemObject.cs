/*
 * Inspector-edited data for one carousel card: up to two item sprites, the amount shown beside
 * each, and the displayed cost.
 */
using UnityEngine;

[System.Serializable]
public class ShopItemObject
{
    public Sprite FirstSprite;
    public Sprite SecondSprite;
    public int FirstAmount;
    public int SecondAmount;
    public int Cost;

    public bool BgColored;
}
