/*
 * Chooses which of three spin buttons to show for each drum, and picks a sprite for a reward. Each
 * frame, Update checks every drum index i. If the PlayerPrefs key "Drum"+(i+1) does not hold
 * today's date string, the free spin is chosen, which includes the case where the key is absent.
 * Otherwise the paid spin is chosen if the gold balance covers its Gold cost, and failing that the
 * video spin. ActivateOne applies the choice after 0.2 seconds by hiding all three buttons at that
 * index and showing the chosen one. That is why videoSpins and freeSpins must be at least as long
 * as spins.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class SlotController : MonoBehaviour, IPane {

	public Sprite[] GoldTextures;
	public Sprite[] CashTextures;
	public Sprite[] ItemsTextures;

	public SpinButton[] spins;
	public VideoSpinButton[] videoSpins;
	public FreeSpinButton[] freeSpins;
	
	#region IPane

	public float Show ()
	{
		gameObject.SetActive(true);
		return 0;
	}

	public float Hide() {
		gameObject.SetActive(false);
		return 0;
	}
	#endregion

	void Update(){
		for(int i=0;i<spins.Length;i++){
			if(PlayerPrefs.GetString("Drum"+(i+1), String.Empty) != DateTime.Now.Date.ToString()){
				StartCoroutine (ActivateOne (freeSpins [i].gameObject, i));
				continue;	
			} 
			
			if (VirtualCurrencyManager.GetCurrencyBalance (CurrencyEnum.GoldCoins.ToString ()) >= spins [i].Gold) {
				StartCoroutine (ActivateOne (spins [i].gameObject, i));
				continue;	
			}
			
			StartCoroutine (ActivateOne (videoSpins [i].gameObject, i));
		
			
		}
		
	}
	
	public IEnumerator ActivateOne(GameObject objectToActivate, int id){
		yield return new WaitForSeconds (0.2f);
		spins [id].gameObject.SetActive(false);
		videoSpins [id].gameObject.SetActive(false);
		freeSpins [id].gameObject.SetActive(false);
		objectToActivate.SetActive(true);
	}

	/// <summary>
	/// Cash amounts fall into five bands with upper bounds 850, 2500, 5500 and 15000, and gold into
	/// bands bounded by 3, 7, 25 and 100. For example, 2600 cash gives CashTextures[2] and 8 gold
	/// gives GoldTextures[2]. Item types ignore the amount and use ItemsTextures 0 to 9, and an
	/// unlisted enum value falls through to GoldTextures[4].
	/// </summary>
	public Sprite GetSpriteByEnum(ItemEnum itemenum, int amount){
		switch (itemenum) {
		case ItemEnum.CASH:
			if(amount <= 850){
				return CashTextures[0];
			}else if(amount <= 2500){
				return CashTextures[1];
			}else if(amount <= 5500){
				return CashTextures[2];
			}else if(amount <= 15000){
				return CashTextures[3];
			}else if(amount > 15000){
				return CashTextures[4];
			}
			break;
		case ItemEnum.GOLD:
			if(amount <= 3){
				return GoldTextures[0];
			}else if(amount <= 7){
				return GoldTextures[1];
			}else if(amount <= 25){
				return GoldTextures[2];
			}else if(amount <= 100){
				return GoldTextures[3];
			}else if(amount > 100){
				return GoldTextures[4];
			}
			break;
		case ItemEnum.GRANADE:
			return ItemsTextures[0];
		case ItemEnum.MEDKIT:
			return ItemsTextures[1];
		case ItemEnum.INFINITE_BULLETS:
			return ItemsTextures[2];
		case ItemEnum.NO_RELOAD:
			return ItemsTextures[3];
		case ItemEnum.ARMOR_PIERCING_BULLET:
			return ItemsTextures[4];
		case ItemEnum.POWER_UP:
			return ItemsTextures[5];
		case ItemEnum.FIRE_RATE_UP:
			return ItemsTextures[6];
		case ItemEnum.DOUBLE_CASH:
			return ItemsTextures[7];
		case ItemEnum.DOUBLE_EXPERIENCE:
			return ItemsTextures[8];
		case ItemEnum.DOUBLE_FATAL:
			return ItemsTextures[9];
		}
		return GoldTextures[4];
	}

}
