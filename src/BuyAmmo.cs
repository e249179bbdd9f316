/*
 * Handles the in-game ammo purchase button and makes it pulse while the current gun runs low.
 * BuyAmmoAction carries out a purchase, not Clicked. It checks game state, picks the primary or
 * secondary gun from weaponenum, compares the NormalCoins balance with that gun's CsCost, and then
 * hands the purchase to GUIController.BuyAmmo. Update watches the same gun's ammo every frame and
 * starts or stops a scale loop made of two iTween tweens that call each other when they finish.
 */
using UnityEngine;

public class BuyAmmo : MonoBehaviour, IClickable {

	public GUIController guiController;
	public GameObject PrefabAmmoCost;
	public GameObject ButtonBuyAmmo;
	/// <summary>
	/// True while the pulse loop should keep running. Update also uses it so the loop starts only
	/// once for each low-ammo stretch.
	/// </summary>
	private bool pulse;
	
	public AudioSource BuyAmmoAudio;

	public float Clicked(){
		// Does nothing; purchases go only through BuyAmmoAction.
		return 0;
	}

	public void BuyAmmoAction(){
		
		// Nothing happens while time is stopped, while the game is paused or while the player has
		// infinite bullets.
		if(Time.timeScale > 0){
			if(GameController.isPause == false)
			{
				if(!guiController.gamecontroller.playercontroller.INFINITE_BULLETS)
				{
					if(guiController.gamecontroller.playercontroller.weaponenum == 0)
					{
						// In the tutorial the balance check is skipped, so the purchase goes ahead
						// whatever the balance.
						if(MenuController.IsTutorial || VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()) >= guiController.gamecontroller.playercontroller.PrimaryGun.CsCost)
                        {
							BuyAmmoAudio.Play();
							GameObject AmmoCost1 = Instantiate(PrefabAmmoCost, this.transform.position, this.transform.rotation);
							// The floating label shows GunData's ammo cost for the gun's ID with a
							// minus sign, so a cost of 50 shows "-50".
							AmmoCost1.GetComponent<TextMesh>().text = "-"+GunData.GetGunAmmmoCost(guiController.gamecontroller.playercontroller.PrimaryGun.ID).ToString();
							guiController.BuyAmmo();
							GameController.AmmoPacksBought++;
							
						}
						else
						{
							// When the balance falls short, the buy-silver HUD opens instead.
							GameController.instance.buySilverHUDController.gameObject.SetActive(true);
						}
					}
					else
					{
						if(MenuController.IsTutorial || VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()) >= guiController.gamecontroller.playercontroller.SecondaryGun.CsCost)
						{
							BuyAmmoAudio.Play();
							GameObject AmmoCost2 = Instantiate(PrefabAmmoCost, this.transform.position, this.transform.rotation);
							AmmoCost2.GetComponent<TextMesh>().text = "-"+GunData.GetGunAmmmoCost(guiController.gamecontroller.playercontroller.SecondaryGun.ID).ToString();
							guiController.BuyAmmo();
							GameController.AmmoPacksBought++;
						}
						else
						{
							GameController.instance.buySilverHUDController.gameObject.SetActive(true);
						}
					}
				}
			}
		}
	}
	
	void Update () {
		if(guiController.gamecontroller.playercontroller.weaponenum == 0)
		{
			// For example, an AmmoTotal of 20 below a CS of 30 starts the pulse on the first
			// frame, and later frames skip the start because pulse is already true.
			if( guiController.gamecontroller.playercontroller.PrimaryGun.AmmoTotal < guiController.gamecontroller.playercontroller.PrimaryGun.CS && !GameController.instance.playercontroller.INFINITE_BULLETS)
			{
				if(!pulse)
				{
					pulse = true;
					StartPulse();
				}
			}
			else
			{
				if(pulse)
				{
					// Once ammo is back at CS or more, or bullets become infinite, the button
					// object is hidden and the loop is stopped.
					ButtonBuyAmmo.SetActive(false);
					pulse = false;
					StopPulse();
				}
			}
		}
		else
		{
			if(guiController.gamecontroller.playercontroller.SecondaryGun.AmmoTotal < guiController.gamecontroller.playercontroller.SecondaryGun.CS && !GameController.instance.playercontroller.INFINITE_BULLETS)
			{
				if(!pulse)
				{
					pulse = true;
					StartPulse();
				}
			}
			else
			{
				if(pulse)
				{
					ButtonBuyAmmo.SetActive(false);
					pulse = false;
					StopPulse();
				}
			}
		}
	}
	
	public void StartPulse(){
		pulse = true;
		PulseIn();
	}
	
	void PulseIn(){
		// After StopPulse, the tween already running still finishes and PulseOut returns the scale
		// to one. This check then ends the loop, so the button settles at normal size.
		if(pulse) {
			// One cycle takes 0.4 s up to scale 1.05 and 0.4 s back, 0.8 s in all. The oncomplete
			// names keep the two methods calling each other.
			iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one * 1.05f, 
			                                       "time", 0.4f,
			                                       "easetype", iTween.EaseType.easeInCubic,   
			                                       "oncomplete", "PulseOut",
			                                       "onupdatetarget", gameObject));
		}      
	}
	
	void PulseOut(){
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one, 
		                                       "time", 0.4f,
		                                       "easetype", iTween.EaseType.easeOutCubic,   
		                                       "oncomplete", "PulseIn",
		                                       "onupdatetarget", gameObject));
	}
	
	public void StopPulse(){
		pulse = false;
	}
}
