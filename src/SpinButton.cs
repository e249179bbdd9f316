/*
 * Pays for a spin of the prize drum. When the gold balance covers Gold and the drum allows a spin,
 * Clicked debits the cost, starts the spin and refreshes the upper bar. It then gathers both
 * balances and the 1-based reward index as Firebase Analytics parameters.
 */
using UnityEngine;

public class SpinButton : MonoBehaviour, IClickable {
    public DrumController drumController;
    public UpperBarcontroller upperBarcontroller;
    public int Gold;
    public PopupController popupController;

    public TextMesh Price;

	void Start () {
        Price.text = "Spin cost: " + Gold.ToString();
		
	}

    public float Clicked() {
        if (VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= Gold && drumController.CanSpin()) {
            VirtualCurrencyManager.DebitCurrencyBalance(CurrencyEnum.GoldCoins.ToString(), Gold);

            drumController.Spin();
            upperBarcontroller.UpdateStats();

            var softBalance = VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString());
            var hardBalance = VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString());
            Firebase.Analytics.Parameter[] parameters =
            {
				new Firebase.Analytics.Parameter("soft_amount", softBalance),
				new Firebase.Analytics.Parameter("hard_amount", hardBalance),
                new Firebase.Analytics.Parameter("reward_id", drumController.item + 1),
            };
        }
        // Returned on every click, whether or not a spin happened.
        return 0.1f;
    }
}
