using UnityEngine;

/// <summary>
/// The screen's physical metrics, as Android's DisplayMetrics gives them.
/// </summary>
public static class DisplayMetricsAndroid
{
	/// <summary>
	/// Screen.dpi is 0 when the device does not report it; Android's baseline density (160) is
	/// used then.
	/// </summary>
	public static float DPI
	{
		get { return Screen.dpi > 0f ? Screen.dpi : 160f; }
	}

	/// <summary>
	/// Screen diagonal in inches: a 1920x1080 screen at 440 dpi gives about 5.0.
	/// </summary>
	public static float screenInches
	{
		get { return Mathf.Sqrt((float)Screen.width * Screen.width + (float)Screen.height * Screen.height) / DPI; }
	}
}
