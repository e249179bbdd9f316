/*
 * Grants a daily free spin on a DrumController. When the drum allows a spin, it spins, stamps
 * today's date under a "Drum" key for that wheel, recomputes SlotButton.ShowNewIco and hides
 * itself. Clicked and OnMouseUp repeat the same steps. OnMouseUp also honors Clicker.touchLock and
 * sets Clicker.lockTime to 5.
 */
using UnityEngine;

public class FreeSpinButton : MonoBehaviour {
	
	public DrumController drumController;
	
	void Start () {
	}
	
	public float Clicked()
	{
		if(drumController.CanSpin())
		{
			drumController.FreeSpin();
		    // The stamp is the current date's string, so a wheel counts as spun until the date
		    // changes.
		    PlayerPrefs.SetString("Drum" + drumController.Weel.ToString(), System.DateTime.Now.Date.ToString());
		    PlayerPrefs.Save();
			
			// The new icon stays on while any of Drum1 to Drum3 lacks today's stamp; for example,
			// Drum1 and Drum2 stamped today with Drum3 from yesterday keeps it true.
			if(PlayerPrefs.GetString("Drum1", string.Empty) != System.DateTime.Now.Date.ToString())
			{
				SlotButton.ShowNewIco = true;
			}
			else if(PlayerPrefs.GetString("Drum2", string.Empty) != System.DateTime.Now.Date.ToString())
			{
				SlotButton.ShowNewIco = true;
			}
			else if(PlayerPrefs.GetString("Drum3", string.Empty) != System.DateTime.Now.Date.ToString())
			{
				SlotButton.ShowNewIco = true;
			}
			else
			{
				SlotButton.ShowNewIco = false;
			}
			
			gameObject.SetActive(false);
		}
		// Returns 0.5 whether or not a spin happened.
		return 0.5f;
	}
	
	public void OnMouseUp()
	{
		if(Clicker.touchLock == false && drumController.CanSpin() == true)
		{
			drumController.FreeSpin();
			
			// reward_id is the drum's item index plus one, alongside the current soft and hard
			// balances.
			Firebase.Analytics.Parameter[] parameters = new Firebase.Analytics.Parameter[] 
			{
    			new Firebase.Analytics.Parameter("soft_amount", VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString())),
    			new Firebase.Analytics.Parameter("hard_amount", VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString())),
    			new Firebase.Analytics.Parameter("reward_id", (drumController.item + 1))
			};
				  
			PlayerPrefs.SetString("Drum" + drumController.Weel.ToString(), System.DateTime.Now.Date.ToString());
			PlayerPrefs.Save();

			if(PlayerPrefs.GetString("Drum1", string.Empty) != System.DateTime.Now.Date.ToString())
			{
				SlotButton.ShowNewIco = true;
			}
			else if(PlayerPrefs.GetString("Drum2", string.Empty) != System.DateTime.Now.Date.ToString())
			{
				SlotButton.ShowNewIco = true;
			}
			else if(PlayerPrefs.GetString("Drum3", string.Empty) != System.DateTime.Now.Date.ToString())
			{
				SlotButton.ShowNewIco = true;
			}
			else
			{
				SlotButton.ShowNewIco = false;
			}
			
			gameObject.SetActive(false);
			Clicker.lockTime = 5f;
		}
	}
}
