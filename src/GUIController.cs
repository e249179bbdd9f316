/*
 * Drives the in-game HUD: each frame it refreshes the coin balance and the current mode's goal
 * text from the game controller. It also exposes handlers that HUD buttons and hits call, passing
 * reload, ammo purchase and gun switching on to the game or player controller.
 */
using UnityEngine;

public class GUIController : MonoBehaviour
{
	public static GUIController instance;
	public GameController gamecontroller;

	public GameObject GameInterface;
	public GameObject skull;
	public GameObject time;
	public GameObject OverHeatGo;
	
	public TextMesh Ammo,
    				HP,
					Armor,
                    GameRequirement,
					AmmoInfi;

	
	public GameObject InfiniAmmo;
	public GameObject HPBar;
	public GameObject ArmorBar;
	public GameObject BloodL;
	public GameObject BloodR;
	public GameObject Viewfinder;
	public GameObject OverheatBar;
    public GameObject InGameShop;
	public ViewFinder viewFinder;
	public SpriteRenderer GunPlaceHolder;
	public GameObject PauseButton;

	public ReloadAnim reloadAnim;
    public AlertShow alertShow;
    public BuyAmmo BuyAmmoButton;
    public GameObject Bonus;
    public TextMesh BonusText;
    public GameObject SkipOverheat;
    public GameObject pauseSettingsOff, pauseSettingsOn;
    public TextMesh currency;
    private int currencyOld;

	void Start()
	{
		// The static instance points here only after Start has run.
		instance = this;
	}

    void Update()
    {
        UpdateCurrency();
        UpdateRequiremen();
    }

    public void UpdateCurrency()
    {
        // The label is rewritten only when the balance differs from the cached value; as
        // currencyOld starts at 0, a zero balance on the first frames leaves the label as the
        // scene set it.
        if (currencyOld != VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()))
        {
            currencyOld = VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString());
            currency.text = currencyOld.ToString();
        }
    }

    private void UpdateRequiremen()
    {
        // Kill mode shows e.g. "4/10"; survive mode truncates the remaining time, so 12.7 shows
        // "12s"; any other mode leaves the text unchanged.
        switch (MissionData.GameModeToRun)
        {
            case GameModeEnum.KillMode:
                GameRequirement.text = gamecontroller.EnemyKilled + "/" + gamecontroller.EnemyToKill;
                break;
            case GameModeEnum.SurviveMode:
                GameRequirement.text = ((int)gamecontroller.TimeToSurvive).ToString() + "s";
                break;
            case GameModeEnum.KillBoss:
                GameRequirement.text = ": BOSS";
                break;
        }
    }
    

	void SetGunTexture()
	{
	}

	public void BloodEffectL()
	{
		// Fades in over 0.2 s and schedules the fade-out by method name 0.3 s later, so the flash
		// lasts about half a second.
		iTween.FadeTo(BloodL, iTween.Hash("alpha", 1f, "time", 0.2f));
		Invoke("BloodEffectLOut", 0.3f);
	}
	void BloodEffectLOut()
	{
		iTween.FadeTo(BloodL, iTween.Hash("alpha", 0.0f, "time", 0.2f));
	}

	public void BloodEffectR()
	{
		iTween.FadeTo(BloodR, iTween.Hash("alpha", 1f, "time", 0.2f));
		Invoke("BloodEffectROut", 0.3f);
	}
	void BloodEffectROut()
	{
		iTween.FadeTo(BloodR, iTween.Hash("alpha", 0.0f, "time", 0.2f));
	}

    public void Reload()
    {
        // Reload requests are dropped while Time.timeScale is zero, when game time is frozen.
        if (Time.timeScale != 0)
            gamecontroller.Reload();
	}

    public void BuyAmmo()
    {
        gamecontroller.BuyAmmo();
    }

    public void ChangeGun()
    {
        gamecontroller.playercontroller.GunSwipe();
    }
}
