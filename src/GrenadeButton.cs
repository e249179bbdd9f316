/*
 * Handles the grenade HUD button. Use throws only when its one-second cooldown has passed, the
 * wave manager is active, the grenade hint has been seen and time is running; it then calls the
 * player controller, plays sounds, spawns the effect at the placeholder and refreshes the count
 * from Global.Grenade. PulseIn and PulseOut schedule each other to keep the icon pulsing.
 */
using UnityEngine;

public class GrenadeButton : MonoBehaviour,IClickable {
	
	public GameController gameController;
	public TextMesh Amount;
	public GameObject GranadeIco;
	public BuyItemHUDController buyItemHUDController;
	public GameObject GrenadePlaceHolder;
	public GameObject GrenadeFXPrefab;
	public AudioSource Audio;
	public AudioSource[] CharacterSounds;
	
	
	// Use this for initialization
	void Start () {
		
		
		PulseIn();
		
		Amount.text = Global.Grenade.ToString();
	}
	public void UpdateGrenade()
	{
		if (Amount!=null) Amount.text = "x"+Global.Grenade.ToString();
	}
	void Update () {
		// No floor here; Use fires once time drops below zero.
		time-=Time.deltaTime;
	}

	private float time;
	private bool sensitivetut;

	public float Use()
	{
		if (time < 0f && gameController.wavemanager.gameObject.activeSelf) {
			// In the tutorial, once the hint is seen, time scale returns to 1 so the check below
			// can pass.
			if (MenuController.IsTutorial && PlayerPrefs.GetInt ("GrenadeHint", 0) == 1) {
				Time.timeScale = 1f;
				if (!sensitivetut) {
					sensitivetut = true;
				
				}
			}
			if (PlayerPrefs.GetInt ("GrenadeHint", 0) != 0 && Time.timeScale>0f) {
				// The count is not lowered here; the label shows whatever the player controller's
				// call leaves in Global.Grenade.
				if (Global.Grenade > 0) {
					time = 1f;
					gameController.hintsController.GrenadeHintHide ();
					gameController.playercontroller.Grenade ();
					Audio.Play ();
					PlayCharacterSound ();
					Instantiate (GrenadeFXPrefab, GrenadePlaceHolder.transform.position, GrenadePlaceHolder.transform.rotation);
					Amount.text = "x" + Global.Grenade;
					PulseIn ();
				} else {
					if (!MenuController.IsTutorial) {
					}
						
				}
			}
		}
		return 0;
	}

	public float Clicked()
	{
		
		
		return 0;
	}
	
	public void UpdateGrenadeAmount()
	{
		Amount.text = "x"+Global.Grenade;
	}
	
	public void PulseIn()
	{
		// Only an empty stock grows the icon, but PulseOut is scheduled either way, so the cycle
		// keeps running.
		if(Global.Grenade==0)
		{
			iTween.ScaleTo(GranadeIco,iTween.Hash("scale",Vector3.one*1.3f,"time",0.5f,"easetype",iTween.EaseType.easeInCubic,
													"oncomplete","PulseOut","onupdatetarget",this.gameObject));
		}
		Invoke ("PulseOut",0.5f);
	}
	
	public void PulseOut()
	{
		iTween.ScaleTo(GranadeIco,iTween.Hash("scale",Vector3.one,"time",0.5f,"easetype",iTween.EaseType.easeInCubic,
												"oncomplete","PulseIn","onupdatetarget",this.gameObject));
		
		Invoke ("PulseIn",0.5f);
	}


	public void PlayCharacterSound()
	{
		if (CharacterSounds != null && CharacterSounds.Length > 0) {
			int ran = Random.Range(0,CharacterSounds.Length);
			CharacterSounds[ran].Play();
		}
	}
}
