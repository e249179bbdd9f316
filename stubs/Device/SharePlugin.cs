// Stand-in for the device's native share sheet (share / e-mail intent): records and prints what would be shared, shares nothing.
using System.Collections.Generic;
using UnityEngine;

public static class SharePlugin
{
	/// <summary>
	/// Every share asked for, as "address | subject | message".
	/// </summary>
	public static readonly List<string> Shared = new List<string>();

	public static void Share(string address, string subject, string message)
	{
		string share = address + " | " + subject + " | " + message;
		Shared.Add(share);
		Debug.Log("[SharePlugin] not shared: " + share);
	}
}
