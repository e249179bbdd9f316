// Stands in for TapjoyUnity.Tapjoy (Tapjoy SDK): the currency calls and events, with no currency service behind them.
using System;

namespace TapjoyUnity
{
	/// <summary>
	/// Tapjoy's currency calls. There is no Tapjoy service here: a balance request answers at once
	/// through OnGetCurrencyBalanceResponseFailure, and nothing is ever awarded, spent or earned.
	/// </summary>
	public static class Tapjoy
	{
		public static event Action<string, int> OnAwardCurrencyResponse;
		public static event Action<string> OnAwardCurrencyResponseFailure;
		public static event Action<string, int> OnSpendCurrencyResponse;
		public static event Action<string> OnSpendCurrencyResponseFailure;
		public static event Action<string, int> OnGetCurrencyBalanceResponse;
		public static event Action<string> OnGetCurrencyBalanceResponseFailure;
		public static event Action<string, int> OnEarnedCurrency;

		/// <summary>Answers at once that the balance cannot be had.</summary>
		public static void GetCurrencyBalance()
		{
			if (OnGetCurrencyBalanceResponseFailure != null)
				OnGetCurrencyBalanceResponseFailure("Tapjoy is not connected");
		}

		/// <summary>No alert to show.</summary>
		public static void ShowDefaultEarnedCurrencyAlert()
		{
		}
	}
}
