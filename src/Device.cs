using UnityEngine;

/// <summary>
/// What the game needs to know about the device it runs on.
/// </summary>
public static class Device
{
	/// <summary>
	/// Set on devices with little memory: enemies show their HP bar at once and the player skips
	/// the repeating HP raycast.
	/// </summary>
	public static bool lowMemoryDevice;

	public static bool IsConnected()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	/// <summary>
	/// Screen aspect (width / height). The UI is laid out for 4:3 (1.3333), so UIFloatingElement
	/// moves edge elements by the difference: 1.78 on a 16:9 screen.
	/// </summary>
	public static float UIRange
	{
		get { return (float)Screen.width / (float)Screen.height; }
	}
}
