/*
 * Shows a post-mission summary built entirely from values saved in FacebookUnity and Global: the
 * win or loss fade, rank seals, kills, headshots, critical hits, HP, level progress, armor and
 * coin rewards. On Start it fires the story post and installs a one-shot share callback that
 * grants share rewards for the stored mission. Nothing here updates after Start.
 */
using UnityEngine;

public class FakeScript : MonoBehaviour {
	
	public GameObject BlueFade;
	public GameObject RedFade;
	public GameObject LvlBar;
	public IconPulse ExpIco;
	public TextMesh Lv, Exp, Rank;
	public GameObject RankSeal;
	public TextMesh Kills, Headshots, CriticalHits;
	public GameObject TapToExit;
	public TextMesh Hp;	
	public GameObject HpBar;
	public TextMesh Armor;
	public GameObject ArmorBar;
	public TextMesh RewardSilverCoins;
	public TextMesh RewardGoldCoins;
	public TextMesh Bonus;
	public GameObject REWARD;
	public Material Rank3Material;
	public Material Rank4Material;
	public GameObject Rank2;
	public GameObject Rank3;
	public GameObject Rank4;
	public GameObject Rank5;
	public GameObject Rank2ShineMaterial;
	public GameObject Rank3ShineMaterial;
	public GameObject Rank4ShineMaterial;
	public GameObject Rank5ShineMaterial;
	public GameObject Rank51ShineMaterial;
	private float HPLeft;
	private float ArmorLeft;
	private int HpSaved;
	private int ArmorSaved;
	private int RankNo = 1;
	
	void Start () {
				
		
		// Posts the story from the Name and Description saved earlier; the reward callback below
		// is assigned after this call.
		FacebookUnity.PostStory();		
		FacebookUnity.RunFromFaceBook = false;		

        // The reward source depends on BossMission: boss missions read BossMissionsData and others
        // read MissionData, both indexed by the saved Mission number.
        SharePopup.OnShareComplete = () =>
			{
				if(FacebookUnity.BossMission == true)
				{
					VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.GoldCoins.ToString(), BossMissionsData.GetMissionShareGold(FacebookUnity.Mission));
					VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), BossMissionsData.GetMissionShareNormal(FacebookUnity.Mission));
				}
				else
				{
					VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.GoldCoins.ToString(), MissionData.GetMissionShareGold(FacebookUnity.Mission));
					VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), MissionData.GetMissionShareNormal(FacebookUnity.Mission));
				}

            	// Clearing the callback and SharePopupMenu.canShare stops the reward from being
            	// granted a second time.
            	SharePopup.OnShareComplete = null;
				SharePopupMenu.canShare = false;
        	};
		
		GameplayMissionStatus.CanExitToMenu = true;
		
		// On a win, the blue fade and the reward panel show; on a loss, the red fade shows.
		BlueFade.SetActive(FacebookUnity.WinLastSesion);
		RedFade.SetActive(!FacebookUnity.WinLastSesion);		
		REWARD.SetActive(FacebookUnity.WinLastSesion);
		RewardSilverCoins.text = FacebookUnity.RewardNormal.ToString();
		RewardGoldCoins.text = FacebookUnity.RewardGold.ToString();
		
		// Rank n fades seals 2 through n to full alpha at once (time 0); rank 1, or any value
		// outside 2 to 5, lights none.
		switch(FacebookUnity.MissionRank)
		{
		case 2:
			iTween.FadeTo(Rank2, iTween.Hash("alpha", 1f, "time", 0f, "easetype", iTween.EaseType.linear));
			break;
		
		case 3:
			iTween.FadeTo(Rank2, iTween.Hash("alpha", 1f, "time", 0f, "easetype", iTween.EaseType.linear));
			iTween.FadeTo(Rank3, iTween.Hash("alpha", 1f, "time", 0f, "easetype", iTween.EaseType.linear));
			break;
		
		case 4:
			iTween.FadeTo(Rank2, iTween.Hash("alpha", 1f, "time", 0f, "easetype", iTween.EaseType.linear));
			iTween.FadeTo(Rank3, iTween.Hash("alpha", 1f, "time", 0f, "easetype", iTween.EaseType.linear));
			iTween.FadeTo(Rank4, iTween.Hash("alpha", 1f, "time", 0f, "easetype", iTween.EaseType.linear));
			break;
		
		case 5:
			iTween.FadeTo(Rank2, iTween.Hash("alpha", 1f, "time", 0f, "easetype", iTween.EaseType.linear));
			iTween.FadeTo(Rank3, iTween.Hash("alpha", 1f, "time", 0f, "easetype", iTween.EaseType.linear));
			iTween.FadeTo(Rank4, iTween.Hash("alpha", 1f, "time", 0f, "easetype", iTween.EaseType.linear));
			iTween.FadeTo(Rank5, iTween.Hash("alpha", 1f, "time", 0f, "easetype", iTween.EaseType.linear));
			break;
		}
				
		// Bars grow from a left edge at -34 across a width of 134. HpSaved is read as a
		// percentage, so 50 gives scale 0.5 and x = -34 + 0.5*134 = 33.
		HpBar.transform.localPosition = new Vector3(-34 + ((FacebookUnity.HpSaved / 100f) * 134), 6, -1);
		HpBar.transform.localScale = new Vector3((FacebookUnity.HpSaved / 100f), 1.7f, 1);
		Kills.text = FacebookUnity.Kills.ToString();
		Headshots.text = FacebookUnity.Headshods.ToString();
		CriticalHits.text = FacebookUnity.CriticalHits.ToString();
		
		Lv.text = "Lv. " + Global.Lvl.ToString();
		// Shows progress inside the current level: with ExpForNextLv 200, ExpToLvlUp 500 and Exp
		// 420, it reads 200 - (500 - 420) = 120, so "120/200".
		Exp.text = ((Global.ExpForNextLv() - (Global.ExpToLvlUp - Global.Exp))).ToString() + "/" + Global.ExpForNextLv().ToString();
		// At level 1 the bar uses raw Exp as the progress instead of that subtraction.
		if(Global.Lvl == 1)
		{
			LvlBar.transform.localPosition = new Vector3(-34 + ((Global.Exp * 1f / Global.ExpForNextLv()) * 134), 9, -1);
			LvlBar.transform.localScale = new Vector3((Global.Exp * 1f / Global.ExpForNextLv()), 1, 1);		
		}
		else
		{
			LvlBar.transform.localPosition = new Vector3(-34 + (((Global.ExpForNextLv() - (Global.ExpToLvlUp - Global.Exp)) * 1f / Global.ExpForNextLv()) * 134), 9, -1);
			LvlBar.transform.localScale = new Vector3(((Global.ExpForNextLv() - (Global.ExpToLvlUp - Global.Exp)) * 1f / Global.ExpForNextLv()), 1, 1);
		}
		
		Armor.text = Global.Armor.ToString() + "/" + Global.ArmorMAX.ToString();
		// Multiplying by 1f makes the armor ratio a float division even when both values are
		// integers.
		ArmorBar.transform.localPosition = new Vector3(-34 + ((1f * Global.Armor / Global.ArmorMAX) * 134), 6, -1);
		ArmorBar.transform.localScale = new Vector3((1f * Global.Armor / Global.ArmorMAX), 1, 1);
	}
}
