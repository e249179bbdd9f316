/*
 * Keeps special offer state in PlayerPrefs: an end time under "offerEndDate", the current event
 * name, and a flag per offer under "specialoffer"+name.
 */
using UnityEngine;
using System;

public class SpecialOfferController : MonoBehaviour {
    public static bool showInSesion = false;

    public static void Init() {
        if (TimeToEndOffer() == TimeSpan.Zero) {
        }
    }
	public static TimeSpan TimeToEndOffer(){
		DateTime timeToEnd = DateTime.Now;
		// An empty value keeps timeToEnd at now, and a failed TryParse sets it to
		// DateTime.MinValue. Either way the result is not positive, so the key is cleared and
		// TimeSpan.Zero is returned.
		string s = PlayerPrefs.GetString("offerEndDate", string.Empty);
		if (s != string.Empty)
			DateTime.TryParse(s, out timeToEnd);
		TimeSpan res = timeToEnd.Subtract(DateTime.Now);
		if (res.TotalSeconds > 0)
			return res;
		else {
			PlayerPrefs.SetString("offerEndDate", string.Empty);
			return TimeSpan.Zero;		
		}

	}



	public static void SetCurrentSpecialOfferEvent(string specialOffer){
		PlayerPrefs.SetString ("currentSpecialOfferEvent", specialOffer);
		PlayerPrefs.Save ();
	}

	public static void RemoveSpecialOffer(){
		SetTimeToEndOffer (TimeSpan.Zero);
		SetSpecialOffer(string.Empty);
		SetCurrentSpecialOfferEvent (string.Empty);
	}

	public static string GetCurrentSpecialOfferEvent(){
		return PlayerPrefs.GetString ("currentSpecialOfferEvent", string.Empty);
	}
    public static void SetTimeToEndOffer(TimeSpan timeToEnd)
    {
        PlayerPrefs.SetString("offerEndDate", DateTime.Now.Add(timeToEnd).ToString());
        PlayerPrefs.Save();
    }



	/// <summary>
	/// Returns true while this offer's flag is still unset, that is, until SetSpecialOffer stores 1
	/// for it.
	/// </summary>
	public static bool SpecialOfferShowed(string specialofer){
		return PlayerPrefs.GetInt ("specialoffer"+specialofer, 0) == 0;
	}

	public static void SetSpecialOffer(string specialofer){
		PlayerPrefs.SetInt ("specialoffer"+specialofer, 1);
		PlayerPrefs.Save ();
	}

	public static void SendSpecialOfferEvent(){
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
