/*
 * Back button for the map screen. It slides MoveTo to a left-adjusted position, then swaps the
 * panels, and returns Time.
 */
using UnityEngine;

public class ButtonBackMap : MonoBehaviour, IClickable {
	
	
	public GameObject Hide;
	public GameObject Show;
	public GameObject MoveTo;
	public float Time;
	public Vector3 position = new Vector3(-520,10,600);
	public float Delay;

	public float Clicked(){
		
		iTween.MoveTo(MoveTo, iTween.Hash("position", UIFloatingElement.AdjustPosition(position, UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative),                               
		                                  "isLocal", true,                               
		                                  "time", Time, 
		                                  "easetype", iTween.EaseType.easeOutCubic,
		                                  "delay", Delay));
		
		// The panels swap after Time seconds, measured from the click, so the slide's Delay is not
		// added here.
		this.Invoke(new MonoBehExtensions.Task(Switch), Time);
		return Time;
	}
	
	void Switch(){
		Show.SetActive(true);
		Hide.SetActive(false);
	}
}
