/*
 * Keeps one manager alive across scene loads and stores the tweet text and the callbacks for sent,
 * failed and login-failed outcomes. The failure handlers run their stored callback only when one
 * is set.
 */
using UnityEngine;
using System;

public class TwitterAppsManager : MonoBehaviour
{
	
	private static string currTwit;
	

	public static TwitterAppsManager instance;
	
	
	public string apiKey;
	public string apiSecret;
	
	private System.Action OnTwitSent;
	private System.Action OnTwitFailed;
	private System.Action OnLoginFailed;



	void Awake()
	{
        
		// A later copy destroys its whole GameObject, so the first instance is the one kept.
		if (instance != null)
			GameObject.Destroy(this.gameObject);
		else
		{
			instance = this;
			GameObject.DontDestroyOnLoad(this.gameObject);
		}
	}
	
	// Use this for initialization
	void Start () 
	{


	}


	public void SendTwit(string twitText)
	{
		currTwit = twitText;
	}
	
	public static void SendTweet(string msg)
	{
	}
	
	/// <summary>
	/// Each setter replaces the previous callback, so only one is kept per outcome.
	/// </summary>
	public void SetOnTwitSent(System.Action function)
	{
		this.OnTwitSent = function;
	}
	
	public void SetOnTwitFailed(System.Action function)
	{
		this.OnTwitFailed = function;
	}	
	
	public void SetOnTwitterLoginFailed(System.Action function)
	{
		this.OnLoginFailed = function;
	}

	private void loginSucceeded(string username)
	{
	}
	
	private void loginFailed(string error)
	{
		if (OnLoginFailed != null)
			OnLoginFailed();
	}
	
	private void requestDidFailEvent(string error)
	{
        if (OnTwitFailed != null)
			OnTwitFailed();
	}
	
	
	private void tweetSheetCompletedEvent(bool didSucceed)
	{
	}

}
