/*
 * Opens the weapon panel and hides the current one, returning Time.
 */
using UnityEngine;

public class ButtonChooseWeapons : MonoBehaviour, IClickable  {
	
	public GameObject Hide;
	public GameObject ShowWepon;
	public GameObject MoveTo;
	public GameObject MoveTo2;
	public float Time;
	public Vector3 position = new Vector3(-220,10,600);
	public Vector3 position2 = new Vector3(-220,10,600);
	public float Delay;
	
	public float Clicked(){
			ShowWepon.SetActive(true);
			Hide.SetActive(false);
			
		return Time;		
	}
	
}
