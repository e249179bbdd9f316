// Stand-in for the iOS native reachability binding: answers from UnityEngine.Application.internetReachability.
using UnityEngine;

namespace MIVEFEN.Connectivity.Internal
{
	public static class ConnectivityIos
	{
		public static void init()
		{
		}

		public static bool isConnected()
		{
			return Application.internetReachability != NetworkReachability.NotReachable;
		}

		public static bool isConnectedWifi()
		{
			return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
		}

		public static bool isConnectedMobile()
		{
			return Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork;
		}

		/// <summary>
		/// Wi-Fi counts as fast; the carrier's network type is not known here.
		/// </summary>
		public static bool isConnectedFast()
		{
			return isConnectedWifi();
		}
	}
}
