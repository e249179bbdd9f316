// Stands in for UnityEngine.Application, RuntimePlatform, ThreadPriority, NetworkReachability, Screen, SleepTimeout, SystemInfo and Resources.
using System;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>The device the player runs on (values as in Unity).</summary>
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11
	}

	/// <summary>Priority of background loading.</summary>
	public enum ThreadPriority
	{
		Low = 0,
		BelowNormal = 1,
		Normal = 2,
		High = 4
	}

	/// <summary>How the device reaches the internet.</summary>
	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2
	}

	/// <summary>The running player: an Android device.</summary>
	public static class Application
	{
		public static RuntimePlatform platform => RuntimePlatform.Android;

		public static int targetFrameRate { get; set; } = -1;

		public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.BelowNormal;

		/// <summary>Reachable by local network unless set otherwise (the setter is the stand-in's own).</summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// <summary>Opens nothing: records the URL in Engine.OpenedURLs and prints it.</summary>
		public static void OpenURL(string url)
		{
			Engine.OpenedURLs.Add(url);
			Console.WriteLine("OpenURL: " + url);
		}

		/// <summary>Ends the run as the player does: see Engine.Quit.</summary>
		public static void Quit() => Engine.Quit();

		/// <summary>Old name of SceneManager.LoadSceneAsync.</summary>
		public static AsyncOperation LoadLevelAsync(string levelName) => SceneManager.LoadSceneAsync(levelName);
	}

	/// <summary>The screen: 1280 x 720 landscape unless the host sets another size.</summary>
	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		/// <summary>Pixels per inch: 320, a 4.6 inch phone at 1280 x 720.</summary>
		public static float dpi { get; set; } = 320f;
	}

	/// <summary>Values for Screen.sleepTimeout.</summary>
	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	/// <summary>The device's sensors: none.</summary>
	public static class SystemInfo
	{
		public static bool supportsGyroscope => false;
		public static bool supportsAccelerometer => false;
	}

	/// <summary>Assets loaded by path; the host answers through Engine.ResourceLoader.</summary>
	public static class Resources
	{
		/// <summary>The asset at path, or null.</summary>
		public static Object Load(string path) => Engine.ResourceLoader?.Invoke(path);
	}
}
