// Stands in for the app store's in-app billing (gold and silver packs, special packs): nothing is ever paid, unless a test pays the next purchase.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// In-app purchases. There is no store here: a purchase answers at once, unpaid, and onPaid never
/// runs. Only a test's own call to PayNext makes the next purchase of that product answer paid.
/// </summary>
public static class Billing
{
	static readonly List<string> paidNext = new List<string>();

	/// <summary>Asks the store to sell productId; onPaid runs only if it is paid.</summary>
	public static void Purchase(string productId, Action onPaid)
	{
		bool paid = paidNext.Remove(productId);
		Debug.Log("[Billing] " + (paid ? "paid: " : "not paid: ") + productId);
		if (paid && onPaid != null)
			onPaid();
	}

	/// <summary>For tests only: the next purchase of productId is paid.</summary>
	public static void PayNext(string productId)
	{
		paidNext.Add(productId);
	}
}
