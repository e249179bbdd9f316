/*
 * When the device is online, opens the offerwall behind an info popup; otherwise shows a
 * no-connection notice. Start records the most recently started button as instance.
 */
using UnityEngine;

public class FreeGoldButton : MonoBehaviour, IClickable {
	
	public bool fromMenu = false;
	public static FreeGoldButton instance;
	
	void Start () {
		instance = this;
	}
	
	public float Clicked()
	{
		if(Device.IsConnected())
		{			
			PopupController.instance.ShowInfoPopup("To get your Gold rewards \nplease restart game after \nyou complete action.", PlacementOfferwall.instance.ShowOfferwall);
		}
		else
		{
			PopupController.instance.ShowInfoPopup("No internet connection.", null);
		}
		return 0f;
	}
}
