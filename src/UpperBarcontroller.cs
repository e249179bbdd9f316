/*
 * Shows the soft and gold coin balances and the player level in text meshes. Start stores the
 * newest instance in a static field, so UpdateUpperBarStats can refresh it from anywhere; before
 * that it does nothing.
 */
using UnityEngine;

public class UpperBarcontroller : MonoBehaviour {

	public TextMesh NormalCoins;
	public TextMesh GoldCoins;
	public TextMesh Lvl;

	public static UpperBarcontroller instance = null;

	// Use this for initialization
	void Start () {
		instance = this;
		UpdateStats ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public static void UpdateUpperBarStats(){
		if (instance != null) {
			instance.UpdateStats();
		}
	}

	public void UpdateStats(){
		if(NormalCoins!=null){
			NormalCoins.text = VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()).ToString();
		}
		if(GoldCoins!=null){
			GoldCoins.text = VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()).ToString();
		}
		if(Lvl!=null){
			Lvl.text = Global.Lvl.ToString();
		}
	}
}
