/*
 * Offers a one-time starter gift with two reward sets: row 0 is claimed at once, row 1 after a
 * rewarded video. Start hides the gift when Global.GetStarterPack shows it was already claimed.
 * Init loads both sets, fills the labels and weapon sprites, and makes the back action claim the
 * free set. GetNow and VideoWatched grant a set, set GetStarterPack and hide the object. Ad
 * listeners are attached only while a video is pending and removed on either outcome.
 */
using UnityEngine;

public class StarterGift : MonoBehaviour
{
    int hardCurrencyWithoutVideoAd = 0;
    int hardCurrencyWithVideoAd = 0;
    int softCurrencyWithoutVideoAd = 0;
    int softCurrencyWithVideoAd = 0;
    int weaponIDWithoutVideoAd = 0;
    int weaponIDWithVideoAd = 0;

    public TextMesh hardCurrencyWithoutVideoAdTextMesh;
    public TextMesh hardCurrencyWithVideoAdTextMesh;
    public TextMesh softCurrencyWithoutVideoAdTextMesh;
    public TextMesh softCurrencyWithVideoAdTextMesh;

    public SpriteRenderer weaponIDWithoutVideoAdSpriteRenderer;
    public SpriteRenderer weaponIDWithVideoAdSpriteRenderer;

    bool watched = false;

    void Start()
    {
        if (!Global.GetStarterPack)
        {
            Init();
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void Init()
    {
        // Records the starting positions first, so the kill-switch branch below can exchange the
        // two objects.
        for (int i = 0; i < AdNoadObjects.Length; i++)
        {
                positions[i] = AdNoadObjects[i].position;
        }

        hardCurrencyWithoutVideoAd = StarterGiftData.GetHardAmount(false);
        hardCurrencyWithVideoAd = StarterGiftData.GetHardAmount(true);
        softCurrencyWithoutVideoAd = StarterGiftData.GetSoftAmount(false);
        softCurrencyWithVideoAd = StarterGiftData.GetSoftAmount(true);
        weaponIDWithoutVideoAd = StarterGiftData.GetWeaponId(false);
        weaponIDWithVideoAd = StarterGiftData.GetWeaponId(true);

        // Offline, or with the kill switch at 2, the free set is granted at once and the choice
        // never shows.
        if (Application.internetReachability == NetworkReachability.NotReachable || KillSwitchManager.starterGift == 2)
        {
            GetNow();
            return;
        }

        // Kill switch 1 swaps where the two options appear on screen.
        if (KillSwitchManager.starterGift == 1)
        {
            AdNoadObjects[0].position = positions[1];
            AdNoadObjects[1].position = positions[0];
        }
        hardCurrencyWithoutVideoAdTextMesh.text = hardCurrencyWithoutVideoAd.ToString();
        hardCurrencyWithVideoAdTextMesh.text = hardCurrencyWithVideoAd.ToString();
        softCurrencyWithoutVideoAdTextMesh.text = softCurrencyWithoutVideoAd.ToString();
        softCurrencyWithVideoAdTextMesh.text = softCurrencyWithVideoAd.ToString();
        // Weapon ids are 1-based, so id 3 shows sprite index 2. An id of 0, or one above the
        // sprite count, leaves the renderer's existing sprite.
        if (WeaponSpriteController.instance != null && 
			weaponIDWithoutVideoAd > 0 && 
			weaponIDWithoutVideoAd <= WeaponSpriteController.instance.count)
        {
            weaponIDWithoutVideoAdSpriteRenderer.sprite = WeaponSpriteController.instance.weaponSprites(weaponIDWithoutVideoAd - 1);
        }

        if (WeaponSpriteController.instance != null && 
			weaponIDWithVideoAd > 0 && 
			weaponIDWithVideoAd <= WeaponSpriteController.instance.count)
        {
            weaponIDWithVideoAdSpriteRenderer.sprite = WeaponSpriteController.instance.weaponSprites(weaponIDWithVideoAd - 1);
        }

        // Pressing back claims the free set, the same as GetNow.
        Global.BackAction = () => {
            GetNow();
            Global.BackAction = null;
		};

    }

    public void WatchVideoAd()
    {
		// watched is set before the video starts, so the finish event grants the ad set.
		// VideoWatched without it takes the failure path.
		watched = true;
		AddLiseners();
		Ads.ShowRewardedVideo();
    }

    public void GetNow()
    {
        VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.GoldCoins.ToString(), hardCurrencyWithoutVideoAd);
        VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), softCurrencyWithoutVideoAd);
        GunData.GunBuy(weaponIDWithoutVideoAd);
        gameObject.SetActive(false);
        Global.GetStarterPack = true;
		UpperBarcontroller.UpdateUpperBarStats();
        Global.BackAction = null;
    }

    public void VideoWatched()
    {
        if (watched)
        {
            VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.GoldCoins.ToString(), hardCurrencyWithVideoAd);
            VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), softCurrencyWithVideoAd);
            GunData.GunBuy(weaponIDWithVideoAd);
            RemoveLiseners();
            gameObject.SetActive(false);
            Global.GetStarterPack = true;
            UpperBarcontroller.UpdateUpperBarStats();
            RemoveLiseners();
            Global.BackAction = null;
        }
		else
		{
			VideoFail();
		}
    }

	public void VideoFail()
	{
		PopupController.instance.ShowInfoPopup("Video not watched", null);
		// Unsubscribing stops a later ad from calling back into this gift.
		RemoveLiseners();
	}

    private void AddLiseners()
    {
        Ads.RewardedVideoFinished += VideoWatched;
        Ads.RewardedVideoFailed += VideoFail;
    }

    void RemoveLiseners()
    {
        Ads.RewardedVideoFinished -= VideoWatched;
        Ads.RewardedVideoFailed -= VideoFail;
    }

    public Transform[] AdNoadObjects;

    Vector3[] positions = new Vector3[2];
}
