/*
 * Shootable supply crate. Shot marks the tutorial box as hit, spawns floating reward text, credits
 * the reward and refreshes the item HUD. It then plays an optional explosion effect and destroys
 * the crate. CrateController sets the reward fields when it spawns the crate.
 */
using UnityEngine;

public class Crate : MonoBehaviour, IShootingDown
{
    public GameController gameController;
    public ItemEnum itemEnum;
    public int Reward;
    public Sprite sprite;
    public GameObject ExplodeFXPrefab;
    public GameObject RewardTextPrefab;

    public void Shot(float dmg)
    {
        TutorialController.box_hit = true;

        GameObject rewardText = Instantiate(RewardTextPrefab);
        RewardText rt = rewardText.GetComponent<RewardText>();
        // For example, a Reward of 50 shows "+50" beside the crate's sprite.
        rt.textMesh.text = "+" + Reward.ToString();
        rt.spriteRenderer.sprite = sprite;
        AddReward();

        gameController.buyItemHUDController.UpdateAmount();

        if (ExplodeFXPrefab != null)
        {
            Instantiate(ExplodeFXPrefab, this.gameObject.transform.position, this.gameObject.transform.rotation);
        }

        // Destroyed last, after the reward text and effect have been created from its transform.
        DestroyObject(this.gameObject);
    }

    void AddReward()
    {
        // Coins go to the VirtualCurrencyManager balances, and medkits and grenades to Global
        // counters. An itemEnum with no case adds nothing.
        switch (itemEnum)
        {
            case ItemEnum.CASH:
                VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), Reward);
                break;
            case ItemEnum.GOLD:
                VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.GoldCoins.ToString(), Reward);
                break;
            case ItemEnum.MEDKIT:
                Global.Medkit = Global.Medkit + Reward;
                break;
            case ItemEnum.GRANADE:
                Global.Grenade = Global.Grenade + Reward;
                break;
            case ItemEnum.INFINITE_BULLETS:
                // These three boost cases pass -1 to SetBoostAmountICloude and ignore Reward.
                Global.SetBoostAmountICloude(BoostEnum.INFINITE_BULLETS, -1);
                break;
            case ItemEnum.NO_RELOAD:
                Global.SetBoostAmountICloude(BoostEnum.NO_RELOAD, -1);
                break;
            case ItemEnum.ARMOR_PIERCING_BULLET:
                Global.SetBoostAmountICloude(BoostEnum.ARMOR_PIERCING_BULLET, -1);
                break;
            // The remaining boosts pass Reward to SetBoostAmount as the amount.
            case ItemEnum.POWER_UP:
                Global.SetBoostAmount(BoostEnum.POWER_UP, Reward);
                break;
            case ItemEnum.FIRE_RATE_UP:
                Global.SetBoostAmount(BoostEnum.FIRE_RATE_UP, Reward);
                break;
            case ItemEnum.DOUBLE_CASH:
                Global.SetBoostAmount(BoostEnum.DOUBLE_CASH, Reward);
                break;
            case ItemEnum.DOUBLE_EXPERIENCE:
                Global.SetBoostAmount(BoostEnum.DOUBLE_EXPERIENCE, Reward);
                break;
            case ItemEnum.DOUBLE_FATAL:
                Global.SetBoostAmount(BoostEnum.DOUBLE_FATAL, Reward);
                break;
        }
    }
}
