using System.Runtime.InteropServices;
using UnityEngine;

public static class RatingBinding {
	[DllImport("__Internal")]
	private static extern void _RatingInit(string appID);

	[DllImport("__Internal")]
	private static extern void _RatingShow();
	/// <summary>
	/// The native entry points exist only in an iOS player, so every other platform skips the calls.
	/// </summary>
	private const string iOSAppID = "YOUR_IOS_APP_ID";
	public static void Init() {
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			_RatingInit (iOSAppID);
		}
	}
	public static void Show() {
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			_RatingShow ();
		}
	}
}
