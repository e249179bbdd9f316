/*
 * Holds social-share state as static properties backed by PlayerPrefs, so one scene can store a
 * mission's results and another can read them back. Each setter saves PlayerPrefs at once. Post
 * and PostStory are replaceable delegates that send through SocialShare to "Facebook". They read
 * Message, or Name and Description, at the moment they run, so those values must be set first.
 */
using UnityEngine;
using System;
public class FacebookUnity : MonoBehaviour 
{	
	/// <summary>
	/// PostMessage and FacebookButton.Post check for null before invoking, so assigning null to
	/// these delegates turns posting off on those paths.
	/// </summary>
	public static Action Post = () => SocialShare.Post("Facebook", Message);
	public static Action Posted;
	public static Action PostStory = () => SocialShare.Post("Facebook", Name + " " + Description);
	
	/// <summary>
	/// urlUserImage and RunFromFaceBook are plain statics, not saved to PlayerPrefs, so they reset
	/// when the app restarts.
	/// </summary>
	public static string urlUserImage;
	public static bool RunFromFaceBook = false;
	public static void PostMessage(string msg)
	{
		// Message is stored before Post runs because the default Post reads it back from
		// PlayerPrefs.
		Message = msg;
		if (Post != null) Post();
	}
	
	/// <summary>
	/// Booleans are stored as 1 or 0, and the getters treat only 1 as true. FromGame defaults to
	/// true when never set, and BossMission defaults to false.
	/// </summary>
	public static bool FromGame
	{
		get
		{
			if(PlayerPrefs.GetInt("FromGame", 1) == 1)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		set
		{
			if(value)
				PlayerPrefs.SetInt("FromGame", 1);
			else
				PlayerPrefs.SetInt("FromGame", 0);
			PlayerPrefs.Save();
		}
	}	
	
	public static bool BossMission
	{
		get
		{
			if(PlayerPrefs.GetInt("BossMission", 0) == 1)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		set
		{
			if(value)
				PlayerPrefs.SetInt("BossMission", 1);
			else
				PlayerPrefs.SetInt("BossMission", 0);
			PlayerPrefs.Save();
		}
	}	
	
	public static string Message
	{
	    get
	    {
		    return PlayerPrefs.GetString("Message", string.Empty);
	    }
	    set
	    {
			PlayerPrefs.SetString("Message", value);
			PlayerPrefs.Save();
	    }
	}
	
	public static string Name
	{
	    get
	    {
		    return PlayerPrefs.GetString("Name", string.Empty);
	    }
	    set
	    {
			PlayerPrefs.SetString("Name", value);
			PlayerPrefs.Save();
	    }
	}
	
	public static string Caption
	{
	    get
	    {
		    return PlayerPrefs.GetString("Caption", string.Empty);
	    }
	    set
	    {
			PlayerPrefs.SetString("Caption", value);
			PlayerPrefs.Save();
	    }
	}
	
	public static string Description
	{
	    get
	    {
		    return PlayerPrefs.GetString("Description", string.Empty);
	    }
	    set
	    {
			PlayerPrefs.SetString("Description", value);
			PlayerPrefs.Save();
		}
	}
	
	public static string LastScene
	{
	    get
	    {
		    // Falls back to the "Level_10_day" scene name when nothing has been stored.
		    return PlayerPrefs.GetString("LastScene", "Level_10_day");
	    }
	    set
	    {
			PlayerPrefs.SetString("LastScene", value);
			PlayerPrefs.Save();
	    }
	}
	
	public static bool WinLastSesion
	{
	    get
	    {
		  	// Defaults to a win when no session result has been stored.
		  	if(PlayerPrefs.GetInt("WinLastSesion", 1) == 1)
			{
				return true;
			}
			else
			{
				return false;
	    	}
	    }
	    set
	    {
			if(value)
				PlayerPrefs.SetInt("WinLastSesion", 1);
			else
				PlayerPrefs.SetInt("WinLastSesion", 0);
			PlayerPrefs.Save();
	    }
	}
	
	/// <summary>
	/// MissionRank and Mission default to 1, while the reward and stat counters below default to 0.
	/// </summary>
	public static int MissionRank
	{
	    get
	    {
		    return PlayerPrefs.GetInt("FMissionRank", 1);
	    }
	    set
	    {
			PlayerPrefs.SetInt("FMissionRank", value);
			PlayerPrefs.Save();
	    }
	}
	
	public static int Mission
	{
	    get
	    {
		    return PlayerPrefs.GetInt("Mission", 1);
	    }
	    set
	    {
			PlayerPrefs.SetInt("Mission", value);
			PlayerPrefs.Save();
		}
	}
	
	public static int RewardNormal
	{
	    get
	    {
		    return PlayerPrefs.GetInt("RewardNormal", 0);
	    }
	    set
	    {
			PlayerPrefs.SetInt("RewardNormal", value);
			PlayerPrefs.Save();
	    }
	}
	
	public static int RewardGold
	{
	    get
	    {
		    return PlayerPrefs.GetInt("RewardGold", 0);
	    }
	    set
	    {
			PlayerPrefs.SetInt("RewardGold", value);
			PlayerPrefs.Save();
	    }
	}
	
	public static int HpSaved
	{
	    get
	    {
		    return PlayerPrefs.GetInt("HpSaved", 0);
	    }
	    set
	    {
			PlayerPrefs.SetInt("HpSaved", value);
			PlayerPrefs.Save();
		}
	}
	
	public static int Kills
	{
	    get
	    {
		    return PlayerPrefs.GetInt("FKills", 0);
	    }
	    set
	    {
			PlayerPrefs.SetInt("FKills", value);
			PlayerPrefs.Save();
		}
	}
	
	public static int Headshods
	{
	    get
	    {
		    return PlayerPrefs.GetInt("FHeadshods", 0);
	    }
	    set
	    {
			PlayerPrefs.SetInt("FHeadshods", value);
			PlayerPrefs.Save();
	    }
	}
	public static int CriticalHits
	{
	    get
	    {
		    return PlayerPrefs.GetInt("FCriticalHits", 0);
	    }
	    set
	    {
			PlayerPrefs.SetInt("FCriticalHits", value);
			PlayerPrefs.Save();
		}
	}
}
