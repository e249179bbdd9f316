// Stands in for the Facebook and Twitter SDKs' posting: records and prints what would be posted; nothing is shared.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Posts to a social network. There is no network here: a post is recorded and never shared, so no
/// share-complete answer ever comes back.
/// </summary>
public static class SocialShare
{
	/// <summary>Every post asked for, as "network | text".</summary>
	public static readonly List<string> Posts = new List<string>();

	public static void Post(string network, string text)
	{
		string post = network + " | " + text;
		Posts.Add(post);
		Debug.Log("[SocialShare] not shared: " + post);
	}
}
