/*
 * Button that passes the tap to LevelUP's ChcekIt and returns 0. Clicker's lock time therefore
 * stays at zero and further taps are accepted at once.
 */
using UnityEngine;

public class CheckItButton : MonoBehaviour, IClickable
{
    public LevelUP levelUP;

    public float Clicked()
    {
        Firebase.Analytics.Parameter[] LevelUpParameters = {
            new Firebase.Analytics.Parameter("soft_amount", VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString())),
            new Firebase.Analytics.Parameter("hard_amount", VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString())),
            new Firebase.Analytics.Parameter("level_amount", Global.Lvl)
	};

        levelUP.ChcekIt();
        return 0;
    }
}
