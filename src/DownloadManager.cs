using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Waits for a WWW download on a small runner object it creates, then calls back with the text or
/// the error.
/// </summary>
public static class DownloadManager
{
	static Runner runner;

	public static void GetText(WWW www, Action<string> onSuccess, Action<string> onError)
	{
		if (runner == null)
		{
			GameObject go = new GameObject("DownloadManager");
			UnityEngine.Object.DontDestroyOnLoad(go);
			runner = go.AddComponent<Runner>();
		}
		runner.StartCoroutine(Wait(www, onSuccess, onError));
	}

	static IEnumerator Wait(WWW www, Action<string> onSuccess, Action<string> onError)
	{
		while (!www.isDone)
		{
			yield return null;
		}

		if (string.IsNullOrEmpty(www.error))
		{
			if (onSuccess != null) onSuccess(www.text);
		}
		else
		{
			if (onError != null) onError(www.error);
		}
	}

	/// <summary>
	/// Runs the download coroutines; kept between scenes.
	/// </summary>
	public class Runner : MonoBehaviour
	{
	}
}
