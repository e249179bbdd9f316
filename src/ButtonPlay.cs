/*
 * Play button: it opens the map and bar panels and hides the current one. It then slides MoveTo to
 * a position adjusted for the left screen side over Time seconds after Delay.
 */
using UnityEngine;

public class ButtonPlay : MonoBehaviour, IClickable  {

	public GameObject Hide;
	public GameObject ShowMap;
	public GameObject ShowBar;
	public GameObject MoveTo;
	
	public float Time;
	public Vector3 position = new Vector3(-220,10,600);
	public float Delay;


	public float Clicked(){		
		ShowMap.SetActive(true);
		ShowBar.SetActive(true);

		Hide.SetActive(false);

		iTween.MoveTo(MoveTo, iTween.Hash("position", UIFloatingElement.AdjustPosition(position, UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative),                               
		                                  "isLocal", true,                               
		                                  "time", Time, 
		                                  "easetype", iTween.EaseType.easeOutCubic,
		                                  "delay", Delay));
		// The returned Time is the slide's length, not counting Delay.
		return Time;
	}
}
