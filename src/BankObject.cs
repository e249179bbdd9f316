/*
 * Serializable settings for one bank pack: sprite, amounts and sale flags.
 */
using System;
using UnityEngine;

[Serializable]
public class BankObject
{
    public BankItemEnum bankenum;
	public Sprite MoneyTexture;
    public int FakeCurrency;
    public int RealCurrency;
    public bool BigSale;
    public bool MostPopular;
}
