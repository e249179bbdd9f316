// Stands in for TapjoyUnity.TJPlacement (Tapjoy SDK): a placement whose requests find no content.
using System;

namespace TapjoyUnity
{
	/// <summary>
	/// A named Tapjoy placement. There is no Tapjoy service here: a request answers at once through
	/// OnRequestSuccess with no content available, and ShowContent shows nothing.
	/// </summary>
	public class TJPlacement
	{
		public static event Action<TJPlacement> OnRequestSuccess;
		public static event Action<TJPlacement, string> OnRequestFailure;
		public static event Action<TJPlacement> OnContentReady;
		public static event Action<TJPlacement> OnContentShow;
		public static event Action<TJPlacement> OnContentDismiss;
		public static event Action<TJPlacement, TJActionRequest, string> OnPurchaseRequest;
		public static event Action<TJPlacement, TJActionRequest, string, int> OnRewardRequest;
		public static event Action<TJPlacement> OnVideoStart;
		public static event Action<TJPlacement, string> OnVideoError;
		public static event Action<TJPlacement> OnVideoComplete;

		readonly string name;

		TJPlacement(string name)
		{
			this.name = name;
		}

		public static TJPlacement CreatePlacement(string name)
		{
			return new TJPlacement(name);
		}

		/// <summary>Answers at once: the request succeeds and no content is available.</summary>
		public void RequestContent()
		{
			if (OnRequestSuccess != null)
				OnRequestSuccess(this);
		}

		public bool IsContentAvailable()
		{
			return false;
		}

		/// <summary>No content, so nothing is shown.</summary>
		public void ShowContent()
		{
		}

		public string GetName()
		{
			return name;
		}
	}
}
