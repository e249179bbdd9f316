/*
 * Runs the player's side of combat: health and armor, the two guns, equipped boosts and touch
 * input. Start builds state in order: an enemy-HP probe loop (skipped on low-memory devices),
 * boosts, HP, armor, then guns. Each frame, Update redraws the HP and armor bars and lets the aim
 * spread settle. It then hit-tests every touch against five on-screen buttons by pixel offset and
 * fires the active gun while shooting is held. weaponenum picks which gun firing, ammo text and
 * swapping act on, and playerenum gates firing: Hit sets it to Dying and Revive resets it.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	public GameController gamecontroller;
	public GameObject buffsController;
    [HideInInspector]
	public GunController PrimaryGun;
    [HideInInspector]
	public GunController SecondaryGun;
	public Camera PlayerCamera;
	/// <summary>
	/// Indexed by the stored weapon number minus one in SetGuns.
	/// </summary>
	public GameObject[] Guns;
	public GameObject HandR;
	/// <summary>
	/// Selects the gun used by Update, GunSwipe and UpdateGuns.
	/// </summary>
	public WeaponEnum weaponenum;
	public float HP;
	public float ARMOR;
	/// <summary>
	/// Used as the divisor for the HP bar, so it must stay non-zero.
	/// </summary>
	public float HPMAX = 100;
	public float ARMORMAX = 100;
	public GameObject BoostPrefab;
	/// <summary>
	/// These flags are set by SetBoosts; in this class only INFINITE_BULLETS is read, by
	/// UpdateGuns.
	/// </summary>
	public bool INFINITE_BULLETS = false;
	public bool NO_RELOAD = false;
	public bool ARMOR_PIERCING_BULLET = false;
	public bool POWER_UP = false;
	public bool FIRE_RATE_UP = false;
	public bool DOUBLE_CASH = false;
	public bool DOUBLE_EXPERIENCE = false;
	public bool DOUBLE_FATAL = false;
	private float rotate;
	/// <summary>
	/// Firing happens only in ReadyToShot; Hit switches to Dying at zero HP and Revive switches
	/// back.
	/// </summary>
	private PlayerEnum playerenum=PlayerEnum.ReadyToShot;
	public bool canSwipeGun=true;
    public GameObject ShootSpritePosition;
    /// <summary>
    /// Stays set across frames until a touch in the shoot area leaves the held phases or every
    /// finger is lifted.
    /// </summary>
    public bool shooting = false;
    public GrenadeButton GrenadeGO;
    public MedkitButton MedkitGO;
    public Reload ReloadGO;
    public BuyAmmo BuyAmmoGO;
    public Camera cameragui;
	/// <summary>
	/// Spread factor passed to the gun and viewfinder; Update shrinks it back toward 1 each frame.
	/// </summary>
	public float Aim=1;
	private bool gunswitcher = true;

	/// <summary>
	/// Pixel offsets from the current touch to each button's screen centre, recomputed for every
	/// touch.
	/// </summary>
	private float posforgrenadex;
	private float posforgrenadey;
	private float posformedkitx;
	private float posformedkity;
	private float posforreloadx;
	private float posforreloady;
	private float posforShotx;
	private float posforShoty;
	private float posforBuyAmmox;
	private float posforBuyAmmoy;
    private Vector2 temppos;
	private RaycastHit hit;
	private Ray ray;
	private EnemyController enemy;


	/// <summary>
	/// SetBoosts must run before SetGuns, because UpdateGuns at the end of SetGuns reads
	/// INFINITE_BULLETS to decide whether the reserve count is shown.
	/// </summary>
	void Start () {
		if (!Device.lowMemoryDevice)
		{
			StartEnemyUpdateUp();
		}

		SetBoosts ();

		SetHP ();
		SetArmor ();


		SetGuns ();
		Input.multiTouchEnabled = true;
	}

	/// <summary>
	/// Casts a ray through the screen centre and shows the HP of any enemy it hits, then schedules
	/// itself again in 0.75 s, so it repeats for as long as the invokes run.
	/// </summary>
	private void StartEnemyUpdateUp()
	{
		ray = PlayerCamera.ScreenPointToRay(new Vector3 (Screen.width/2,Screen.height/2,0));
		if (Physics.Raycast (ray, out hit)) {
			// Looks on the root object, so a collider on a child part still finds the enemy's
			// controller.
			enemy=(EnemyController)hit.transform.root.GetComponent (typeof(EnemyController));
			if(enemy!=null)
			{
				enemy.ShowHp();
			}
		}

		Invoke("StartEnemyUpdateUp", 0.75f);
	}
	
	void Update () {
        UpdateHP();
        UpdateArmor();
        if (Aim>1)
        {
            // Multiplies Aim by 29/30 each frame, e.g. 4 becomes about 3.87. Because the step is
            // proportional, a value such as 1.02 ends at about 0.986 and then stays there.
            Aim-=Aim/30;
        }

		if (gamecontroller.guicontroller.viewFinder.gameObject.activeSelf)
		{
			gamecontroller.guicontroller.viewFinder.Shot(Aim);
		}

        if (!Clicker.touchLock)
        {
			// Each touch is tested against every button independently, so one touch can trigger
			// several buttons when their areas overlap.
			for (int i = 0; i < Input.touchCount; i++)
			{
				// Button positions are projected through the GUI camera into screen pixels, the
				// same space as touch positions.
				temppos = cameragui.WorldToScreenPoint(GrenadeGO.transform.position);
				posforgrenadex = Input.GetTouch(i).position.x - temppos.x;
				posforgrenadey = Input.GetTouch(i).position.y - temppos.y;
				
				temppos = cameragui.WorldToScreenPoint(MedkitGO.transform.position);
				posformedkitx = Input.GetTouch(i).position.x - temppos.x;
				posformedkity = Input.GetTouch(i).position.y - temppos.y;
				
				temppos = cameragui.WorldToScreenPoint(ReloadGO.transform.position);
				posforreloadx = Input.GetTouch(i).position.x - temppos.x;
				posforreloady = Input.GetTouch(i).position.y - temppos.y;
				
				temppos = cameragui.WorldToScreenPoint(ShootSpritePosition.transform.position);
				posforShotx = Input.GetTouch(i).position.x - temppos.x;
				posforShoty = Input.GetTouch(i).position.y - temppos.y;
				
                temppos = cameragui.WorldToScreenPoint(BuyAmmoGO.transform.position);
				posforBuyAmmox = Input.GetTouch(i).position.x - temppos.x;
				posforBuyAmmoy = Input.GetTouch(i).position.y - temppos.y;
				
				// Square hit boxes are centred on each button: ±50 px for reload and buy-ammo, ±70
				// px for grenade and medkit, and ±150 px for shoot. For example, a touch at
				// (530,200) with reload at (500,180) gives offsets (30,20), which is inside.
				if (50 > posforreloadx && posforreloadx > -50 && 50 > posforreloady && posforreloady > -50) {
					// Only the Began phase acts, so holding a finger on a button does not repeat
					// it.
					if (Input.GetTouch (i).phase == TouchPhase.Began) {
						ReloadGO.Clicked ();
					}
				}
				if (70 > posforgrenadex && posforgrenadex > -70 && 70 > posforgrenadey && posforgrenadey > -70) {
					if (Input.GetTouch (i).phase == TouchPhase.Began) {
						GrenadeGO.Use ();
					}
				}
				
				if (70 > posformedkitx && posformedkitx > -70 && 70 > posformedkity && posformedkity > -70) {
					if (Input.GetTouch (i).phase == TouchPhase.Began) {
						MedkitGO.Use ();
					}
				}
				
				if (50 > posforBuyAmmox && posforBuyAmmox > -50 && 50 > posforBuyAmmoy && posforBuyAmmoy > -50 ) {
					if (Input.GetTouch (i).phase == TouchPhase.Began) {
                        BuyAmmoGO.BuyAmmoAction();
					}
				}

				// Inside the shoot area, a held or moving finger sets shooting and an ended touch
				// clears it. A finger that slides out of the area leaves shooting unchanged. A
				// timeScale of 0 also clears it.
				if (150 >posforShotx && posforShotx > -150 && 150 > posforShoty && posforShoty > -150 ) {
					if ((Input.GetTouch (i).phase == TouchPhase.Began || Input.GetTouch (i).phase == TouchPhase.Stationary || Input.GetTouch (i).phase == TouchPhase.Moved) && Time.timeScale != 0) {
						shooting=true;
					} else {
						shooting=false;
					}
				}
			}
			
			// Lifting every finger is the other way shooting is cleared.
			if(Input.touchCount==0)
			{
				shooting=false;
			}
        }

		// Fires only while shooting, unpaused and ReadyToShot, then refreshes the ammo text after
		// the shot.
		if (shooting&&Time.timeScale!=0 && playerenum == PlayerEnum.ReadyToShot) {

			switch (weaponenum) {
					case (WeaponEnum.Primary):
							PrimaryGun.Shooting (Aim);
						break;
					case (WeaponEnum.Secondary):
							SecondaryGun.Shooting (Aim);
						break;
			}
			UpdateGuns ();
		}
			
	}

	/// <summary>
	/// Kills every non-null enemy in the wave's array, then takes one grenade from the global stock
	/// and records the use. Nothing happens when the stock is 0.
	/// </summary>
	public void Grenade()
	{
        if (Global.Grenade > 0)
        {
            for (int i = 0; i < gamecontroller.wavemanager.EnemysOnMap.Length; i++)
            {
                if (gamecontroller.wavemanager.EnemysOnMap[i] != null)
                {
                    gamecontroller.wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().InstaKill();
                }
                
            }
            GameController.GrenadeUsed++;
            TutorialController.with_genade = true;
            Global.Grenade--;
        }
	}

    /// <summary>
    /// Same kill sweep as Grenade, without checking or spending stock and without updating
    /// counters.
    /// </summary>
    public void FreeGrenade()
    {
        for (int i = 0; i < gamecontroller.wavemanager.EnemysOnMap.Length; i++)
        {
            if (gamecontroller.wavemanager.EnemysOnMap[i] != null)
            {
                gamecontroller.wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().InstaKill();
            }
        }
    }

	/// <summary>
	/// Restores HP fully but leaves armor unchanged. Clearing EqualMinHealthBool lets the tutorial
	/// clamp in Hit count again.
	/// </summary>
	public void MedKit()
	{
        if (Global.Medkit > 0)
        {
            HP = HPMAX;
            GameController.EqualMinHealthBool = false;
            GameController.MedkitUsed++;
            Global.Medkit--;
            TutorialController.with_medkit = true;
        }
	}

	/// <summary>
	/// Toggles between the two guns, calling Active or Deactive and switching the GameObjects. Both
	/// references are dereferenced, so SetGuns must have created both guns.
	/// </summary>
	public void GunSwipe()
	{
		if (canSwipeGun == true) {
			
			switch (weaponenum) {
					case (WeaponEnum.Primary):
						weaponenum = WeaponEnum.Secondary;
						PrimaryGun.Deactive ();
                        PrimaryGun.gameObject.SetActive(false);
						SecondaryGun.Active ();
                        SecondaryGun.gameObject.SetActive(true);
						break;
					case (WeaponEnum.Secondary):
						weaponenum = WeaponEnum.Primary;
						PrimaryGun.Active ();
                        PrimaryGun.gameObject.SetActive(true);
						SecondaryGun.Deactive ();
                        SecondaryGun.gameObject.SetActive(false);
						break;
			}

			UpdateGuns ();
		}
	}

	private void UpdateHP()
	{
		// The HP text truncates toward zero, so 49.8 displays as 49.
		gamecontroller.guicontroller.HP.text = ((int)HP).ToString ();
		gamecontroller.guicontroller.HPBar.transform.localScale = new Vector3(HP/HPMAX, 1, 1);
		// The bar's x position slides with the lost fraction: full HP gives 13, half gives 13 -
		// 25.5 = -12.5, and zero gives -38.
		gamecontroller.guicontroller.HPBar.transform.localPosition = new Vector3(13 - 51 * (HPMAX-HP) / HPMAX, 0, 2);
	}

	private void UpdateArmor()
	{
		// Armor is shown without truncation, so fractional damage can appear as decimals.
		gamecontroller.guicontroller.Armor.text = ARMOR.ToString ();
		gamecontroller.guicontroller.ArmorBar.transform.localScale = new Vector3(ARMOR/ARMORMAX, 1, 1);
		gamecontroller.guicontroller.ArmorBar.transform.localPosition = new Vector3(13 - 51 * (ARMORMAX-ARMOR) / ARMORMAX, 0, 2);
	}

	/// <summary>
	/// Writes "clip/" to both ammo labels and appends the reserve unless bullets are infinite. For
	/// example, Ammo 12 and AmmoTotal 48 give "12/48", or "12/" with the boost. Both labels are
	/// filled because SetBoosts shows only one of them.
	/// </summary>
	public void UpdateGuns()
	{
		switch (weaponenum) {
			case (WeaponEnum.Primary):
				gamecontroller.guicontroller.Ammo.text = PrimaryGun.Ammo.ToString () + "/";
				gamecontroller.guicontroller.AmmoInfi.text = PrimaryGun.Ammo.ToString () + "/";
				if(!INFINITE_BULLETS)
				{
					gamecontroller.guicontroller.Ammo.text=gamecontroller.guicontroller.Ammo.text+PrimaryGun.AmmoTotal.ToString();
					gamecontroller.guicontroller.AmmoInfi.text=gamecontroller.guicontroller.AmmoInfi.text+PrimaryGun.AmmoTotal.ToString();
				}
				break;
			case (WeaponEnum.Secondary):
					gamecontroller.guicontroller.Ammo.text = SecondaryGun.Ammo.ToString () + "/";
					gamecontroller.guicontroller.AmmoInfi.text = SecondaryGun.Ammo.ToString () + "/";
					if(!INFINITE_BULLETS)
					{
						gamecontroller.guicontroller.Ammo.text=gamecontroller.guicontroller.Ammo.text+SecondaryGun.AmmoTotal.ToString();
						gamecontroller.guicontroller.AmmoInfi.text=gamecontroller.guicontroller.AmmoInfi.text+SecondaryGun.AmmoTotal.ToString();
					}
				break;
		}
	}

	public void Hit(float DMG)
	{
        if (gamecontroller.MercenaryHired != null&&gamecontroller.MercenaryHired.mercenaryEnumSkill == MercenaryEnumSkill.REDUCE_DAMAGE)
        {
            // SkillPower is a percentage of the damage kept, e.g. 20 damage at power 60 becomes
            // 12.
            DMG = DMG * (float)gamecontroller.MercenaryHired.SkillPower / 100;
        }

		// Snapshot used below to detect the moment HP crosses 50.
		float temphp = HP;

		gamecontroller.guicontroller.BloodEffectL();
		gamecontroller.guicontroller.BloodEffectR();
				gamecontroller.cameraController.Hited ();

		
		// While any armor remains, the whole hit goes to armor and any excess is dropped. For
		// example, ARMOR 5 and DMG 12 leave armor at -7, clamped to 0, with HP unchanged.
		if (ARMOR > 0) {
			ARMOR -= DMG;
		} else {
			HP -= DMG;
		}

		//check low player health enter in a low health state
        if ((int)temphp >= 50 && HP < 50)
        {
            gamecontroller.PlayLowHpSound();
        }

        //in the tutorial health never drops below 10
        if (MenuController.IsTutorial && HP < 10)
        {
            if (!GameController.EqualMinHealthBool)
            {
                // Counted once per clamp cycle; MedKit clears the flag, so the next clamp counts
                // again.
                GameController.EqualMinHealth++;
            }
            GameController.EqualMinHealthBool = true;
            HP = 10;
        }

		if (ARMOR < 0) {
			ARMOR = 0;
		}

		// Compares the truncated value, so HP of 0.4 already counts as dead.
		if ((int)HP <= 0) {

			HP = 0;

			playerenum=PlayerEnum.Dying;
		}


        // In the tutorial, the medkit hint appears after any damage that leaves HP at 99 or below.
        if (HP <= 99 && MenuController.IsTutorial)
        {
            gamecontroller.hintsController.MedkitHintShow();
        }
        UpdateHP ();
        UpdateArmor ();
	}

	private void SetGuns()
	{
		// Stored weapon numbers are 1-based, so 0 becomes -1 and means no gun in that slot.
		int primaryWeapon = GunData.GetPrimaryWeapon() - 1;
		int secondaryWeapon = GunData.GetSecondaryWeapon() - 1;

        if (primaryWeapon != -1)
        {
            GameObject primaryGunObject = Instantiate(Guns[primaryWeapon], HandR.transform.position, transform.rotation);
            primaryGunObject.transform.parent = HandR.transform;
            primaryGunObject.transform.localPosition = Vector3.zero;
            PrimaryGun = primaryGunObject.GetComponent<GunController>();
            PrimaryGun.playercontroller = this;
            PrimaryGun.gamecontroller = gamecontroller;
            PrimaryGun.camera = PlayerCamera;

            PrimaryGun.CS = GunData.GetGunCS(PrimaryGun.ID);
            PrimaryGun.AmmoTotal = GunData.GetGunAmmo(PrimaryGun.ID);

            // Fills the first clip from the stored reserve. With CS 30 and 100 stored, Ammo is 30
            // and AmmoTotal 70; with 20 stored, Ammo is 20 and AmmoTotal 0.
            if (PrimaryGun.AmmoTotal < PrimaryGun.CS)
            {
                PrimaryGun.Ammo = PrimaryGun.AmmoTotal;
                PrimaryGun.AmmoTotal = 0;
            }
            else
            {
                PrimaryGun.Ammo = PrimaryGun.CS;
                PrimaryGun.AmmoTotal -= PrimaryGun.CS;
            }
        }
        if (GunData.SecondaryGunIsUnlocked() && secondaryWeapon >= 0)
        {
            GameObject secondaryGunObject = Instantiate(Guns[secondaryWeapon], HandR.transform.position, transform.rotation);
            // The secondary gun starts hidden unless there is no primary, in which case it becomes
            // the active weapon.
            secondaryGunObject.SetActive(false);
            if (PrimaryGun == null)
            {
                secondaryGunObject.SetActive(true);
                weaponenum = WeaponEnum.Secondary;
            }
            secondaryGunObject.transform.parent = HandR.transform;
            secondaryGunObject.transform.localPosition = Vector3.zero;
            SecondaryGun = secondaryGunObject.GetComponent<GunController>();
            SecondaryGun.playercontroller = this;
            SecondaryGun.gamecontroller = gamecontroller;
            SecondaryGun.camera = PlayerCamera;

            SecondaryGun.CS = GunData.GetGunCS(SecondaryGun.ID);
            SecondaryGun.AmmoTotal = GunData.GetGunAmmo(SecondaryGun.ID);

            if (SecondaryGun.AmmoTotal < SecondaryGun.CS)
            {
                SecondaryGun.Ammo = SecondaryGun.AmmoTotal;
                SecondaryGun.AmmoTotal = 0;
            }
            else
            {
                SecondaryGun.Ammo = SecondaryGun.CS;
                SecondaryGun.AmmoTotal -= SecondaryGun.CS;
            }
        }
        UpdateGuns();
	}

	private void SetBoosts()
	{
		// Reads five equip slots and lays the icons out 70 units apart from x -410, so slot 4 sits
		// at -130, all at y 285 and adjusted to the left edge.
		for (int i=0; i<5; i++) {
		BoostEnum tempBoostEnum = BoostData.GetBoostEquiped(i);
			switch (tempBoostEnum)
			{
				case (BoostEnum.INFINITE_BULLETS):
					GameObject Boost1 = Instantiate(BoostPrefab, UIFloatingElement.AdjustPosition(new Vector3(-410+i*70,285,0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative),new Quaternion());
					Boost1.transform.parent = buffsController.transform;
					BoostItemInMenu bifm1=Boost1.GetComponent<BoostItemInMenu>();
					bifm1.BoostEnum = BoostEnum.INFINITE_BULLETS;
					bifm1.Init();
					INFINITE_BULLETS=true;
					// Infinite bullets swaps the normal ammo label for the infinite one.
					gamecontroller.guicontroller.InfiniAmmo.SetActive(true);
					gamecontroller.guicontroller.Ammo.gameObject.SetActive(false);
					break;
				case (BoostEnum.NO_RELOAD):
					GameObject Boost2 = Instantiate(BoostPrefab, UIFloatingElement.AdjustPosition(new Vector3(-410+i*70,285,0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative),new Quaternion());
					BoostItemInMenu bifm2=Boost2.GetComponent<BoostItemInMenu>();
					bifm2.BoostEnum = BoostEnum.NO_RELOAD;
					bifm2.Init();
					Boost2.transform.parent = buffsController.transform;
					NO_RELOAD=true;
					break;
				case (BoostEnum.ARMOR_PIERCING_BULLET):
					GameObject Boost3 = Instantiate(BoostPrefab, UIFloatingElement.AdjustPosition(new Vector3(-410+i*70,285,0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative),new Quaternion());
					BoostItemInMenu bifm3=Boost3.GetComponent<BoostItemInMenu>();
					bifm3.BoostEnum = BoostEnum.ARMOR_PIERCING_BULLET;
					bifm3.Init();
					Boost3.transform.parent = buffsController.transform;
					ARMOR_PIERCING_BULLET=true;
					break;
				case (BoostEnum.POWER_UP):
					GameObject Boost4 = Instantiate(BoostPrefab, UIFloatingElement.AdjustPosition(new Vector3(-410+i*70,285,0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative),new Quaternion());
					BoostItemInMenu bifm4=Boost4.GetComponent<BoostItemInMenu>();
					bifm4.BoostEnum = BoostEnum.POWER_UP;
					bifm4.Init();
					Boost4.transform.parent = buffsController.transform;
					POWER_UP=true;
					// Five of the eight boosts (POWER_UP, FIRE_RATE_UP, DOUBLE_CASH,
					// DOUBLE_EXPERIENCE and DOUBLE_FATAL) take one from stock when the level
					// starts; the first three cases do not.
					Global.AddBoostAmount(BoostEnum.POWER_UP, -1);
					break;
				case (BoostEnum.FIRE_RATE_UP):
					GameObject Boost5 = Instantiate(BoostPrefab, UIFloatingElement.AdjustPosition(new Vector3(-410+i*70,285,0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative),new Quaternion());
					BoostItemInMenu bifm5=Boost5.GetComponent<BoostItemInMenu>();
					bifm5.BoostEnum = BoostEnum.FIRE_RATE_UP;
					bifm5.Init();
					Boost5.transform.parent = buffsController.transform;
					FIRE_RATE_UP=true;
					Global.AddBoostAmount(BoostEnum.FIRE_RATE_UP, -1);
					break;
				case (BoostEnum.DOUBLE_CASH):
					GameObject Boost6 = Instantiate(BoostPrefab, UIFloatingElement.AdjustPosition(new Vector3(-410+i*70,285,0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative),new Quaternion());
					BoostItemInMenu bifm6=Boost6.GetComponent<BoostItemInMenu>();
					bifm6.BoostEnum = BoostEnum.DOUBLE_CASH;
					bifm6.Init();
					Boost6.transform.parent = buffsController.transform;
					DOUBLE_CASH=true;
					Global.AddBoostAmount(BoostEnum.DOUBLE_CASH, -1);
					break;
				case (BoostEnum.DOUBLE_EXPERIENCE):
					GameObject Boost7 = Instantiate(BoostPrefab, UIFloatingElement.AdjustPosition(new Vector3(-410+i*70,285,0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative),new Quaternion());
					BoostItemInMenu bifm7=Boost7.GetComponent<BoostItemInMenu>();
					bifm7.BoostEnum = BoostEnum.DOUBLE_EXPERIENCE;
					bifm7.Init();
					Boost7.transform.parent = buffsController.transform;
					DOUBLE_EXPERIENCE=true;
					Global.AddBoostAmount(BoostEnum.DOUBLE_EXPERIENCE, -1);
					break;
				case (BoostEnum.DOUBLE_FATAL):
					GameObject Boost8 = Instantiate(BoostPrefab, UIFloatingElement.AdjustPosition(new Vector3(-410+i*70,285,0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative),new Quaternion());
					BoostItemInMenu bifm8=Boost8.GetComponent<BoostItemInMenu>();
					bifm8.BoostEnum = BoostEnum.DOUBLE_FATAL;
					bifm8.Init();
					Boost8.transform.parent = buffsController.transform;
					DOUBLE_FATAL=true;
					Global.AddBoostAmount(BoostEnum.DOUBLE_FATAL, -1);
					break;
			}
		}
	}

	public void Revive()
	{
		// Sets HP to a fixed 100 and re-enables firing; armor is left as it is.
		HP = 100;
		playerenum = PlayerEnum.ReadyToShot;
	}

	private void SetArmor()
	{
		// Replaces the inspector's ARMORMAX with the global value before the armor bar first
		// divides by it.
		ARMOR = Global.Armor;
		ARMORMAX = Global.ArmorMAX;
	}

	private void SetHP()
	{
		HP = HPMAX;
	}
}
