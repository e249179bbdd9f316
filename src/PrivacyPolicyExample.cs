/*
 * Waits in its Start coroutine, one frame at a time, until PrivacyPolicy.onClosed reports the
 * dialog closed, whether it was accepted or not.
 */
using UnityEngine;
using System.Collections;
using MIVEFEN.Other.Info;

public class PrivacyPolicyExample : MonoBehaviour
{
    bool closed;

    void Awake()
    {
        // Removing the handler first keeps a repeated Awake from subscribing twice.
        PrivacyPolicy.onClosed -= OnClose;
        PrivacyPolicy.onClosed += OnClose;
    }

    IEnumerator Start()
	{
		while (!closed)
		{
        yield return null;
		}

    }

    void OnDestroy()
    {
        PrivacyPolicy.onClosed -= OnClose;
    }

    void OnClose(bool accepted)
    {
        PrivacyPolicy.onClosed -= OnClose;
        closed = true;
    }
}
