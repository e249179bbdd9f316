/*
 * Refreshes the grenade and medkit counts as "x N" labels from Global, then has both HUD buttons
 * update their own counts.
 */
using UnityEngine;

public class BuyItemHUDController : MonoBehaviour {
	
	public TextMesh GrenadeAmount;
	public TextMesh MedkitAmount;
	
	public GrenadeButton grenadeButton;
	public MedkitButton medkitButton;
	
	public void UpdateAmount(){
		GrenadeAmount.text = "x "+Global.Grenade.ToString();
		MedkitAmount.text = "x "+Global.Medkit.ToString();
		
		medkitButton.MedkitUpdateAmount();
		grenadeButton.UpdateGrenadeAmount();
	}
}
