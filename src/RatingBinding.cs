using System.Runtime.InteropServices;
using UnityEngine;

public static class RatingBinding {
	[DllImport("__Internal")]
	private static extern void _RatingInit(string appID);

	[DllImport("__Internal")]
	private static extern void _RatingShow();
	/// <summary>
	/// Native calls are skipped only in the macOS editor, so other non-iOS platforms still make the
	/// calls.
	/// </summary>
	private const string iOSAppID = "YOUR_IOS_APP_ID";
	public static void Init() {
		if (Application.platform != RuntimePlatform.OSXEditor) {
			_RatingInit (iOSAppID);
		}
	}
	public static void Show() {
		if (Application.platform != RuntimePlatform.OSXEditor) {
			_RatingShow ();
		}
	}
}
