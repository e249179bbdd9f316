/*
 * Runs one player weapon. Start loads the gun's stats from GunData by ID, adding a mercenary
 * damage bonus when one is hired. Shooting gates each shot on the reload state, a fire-rate
 * cooldown and the magazine count, then calls Shot. Shot casts a spread ray from near the screen
 * centre and passes hits to enemies, bosses, crates, barrels and throw objects in a way that
 * depends on the gun skill. Reload is a coroutine that refills the magazine from the reserve and
 * sets gunenum back to ReadyToShot, while every shot raises an overheat count that trims damage
 * and drives the GUI bar in Update. gamecontroller must be assigned before Start, because Start
 * reads it through UpdateStats and Active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GunController : MonoBehaviour {

    [HideInInspector]
    public GameController gamecontroller;
    [HideInInspector]
    public PlayerController playercontroller;
    public Animator Animator;
    public ParticleSystem Fire;
    public GameObject Muzzle;
    public GameObject PositionOut;
    public GameObject Bullet;
    [HideInInspector]
    public Camera camera;
    /// <summary>
    /// The raycast hit and ray are reused by every shot instead of being created per call.
    /// </summary>
    private RaycastHit hit;
    private Ray ray;
    /// <summary>
    /// Reloading blocks new shots and new reloads; only Reload sets the state back to ReadyToShot.
    /// </summary>
    private GunEnum gunenum;

    public int ID;
    [HideInInspector]
    public string Name;
    [HideInInspector]
    public string Desc;
    [HideInInspector]
    public int CsCost;
    [HideInInspector]
    public int OVERHEAT;
    public int OVERHEATED;
    /// <summary>
    /// Ammo is the loaded magazine and AmmoTotal is the reserve that Reload draws from and BuyAmmo
    /// adds to.
    /// </summary>
    public int Ammo;
    public int AmmoTotal;
    [HideInInspector]
    private GunsSkill skill;
    public GameObject ShotParticleOnGround;
    public float ReloadAnimationTime = 1;
    public float ShotAnimationTime = 1;
    public Sprite Image;
    private int GunIndicator;
    /// <summary>
    /// DMG is the live damage, lowered by overheat in Shooting; DMGoriginal keeps the base value
    /// after the mercenary bonus so each recalculation starts from it.
    /// </summary>
    public float DMG = 1;
    [HideInInspector]
    public float DMGoriginal = 1;
    [HideInInspector]
    public int RMP = 100;
    /// <summary>
    /// Seconds between shots (60 / RMP); waittime counts down from it in Update and must reach zero
    /// before the next shot.
    /// </summary>
    public float timebetweenshots;
    private float waittime;
    /// <summary>
    /// Full width in screen pixels of the random aim spread; each axis is offset by up to half of
    /// it.
    /// </summary>
    [HideInInspector]
    public float ACC = 10;
    private Vector3 originalposition;
    /// <summary>
    /// Magazine size: a reload fills Ammo up to CS, and BuyAmmo adds CS rounds to the reserve.
    /// </summary>
    [HideInInspector]
    public int CS = 140;
    [HideInInspector]
    public int StuntChance = 20;
    public float ReloadTime = 2.0f;
    /// <summary>
    /// Percent chance for an enemy hit to call Fatal; see the roll in Shot.
    /// </summary>
    [HideInInspector]
    public int Fatal = 1;
    /// <summary>
    /// Fallback destination for the projectile when a MASSDESTRUCTION ray hits nothing.
    /// </summary>
    public GameObject FakeTarget;
    private EnemyController enemy;
    private Crate crate;
    private Barrel barrel;
    private BossController boss;
    private ThrowObject throwObject;
    private float x;
    private float y;
    private float acc;
    public int BulletSpeed = 10;
    public AudioSource ReloadSound;
    public AudioSource ShotSound1;
    public AudioSource ShotSound2;
    public AudioSource ReverbSound;
    public float ReverbSoundDelay;
    /// <summary>
    /// Toggled after each shot so the two shot animations and sounds alternate.
    /// </summary>
    private bool ShotAnim = true;
    public AudioSource GunEmpty;

    // Use this for initialization
    void Start () {
        // Volume changes raised through Global are applied to the reload sound by
        // UpdadeAudioVolume.
        Global.ChangeSoundVolume += UpdadeAudioVolume;
        UpdateStats();
        originalposition = gameObject.transform.localPosition;
        if (Muzzle != null) {
			Muzzle.SetActive (false);
		}
		// RMP comes from UpdateStats as fire rate times 60, so a fire rate of 10 gives 600 RMP and
		// 0.1 s between shots.
		timebetweenshots = 60f / RMP;
        Active();
	}

    /// <summary>
    /// Reads every stat for this gun ID at its current upgrade level. A hired damage-bonus
    /// mercenary adds SkillPower percent, e.g. 20 damage with power 10 becomes 22, before
    /// DMGoriginal is saved.
    /// </summary>
    private void UpdateStats() {
        skill = GunData.GetGunSkill(ID);

        DMG = GunData.GetGunDMG(ID, GunData.GetGunUpgradeLv(ID));
        if (gamecontroller.MercenaryHired != null && gamecontroller.MercenaryHired.mercenaryEnumSkill == MercenaryEnumSkill.DAMAGE_BONUS) {
            DMG += (DMG * gamecontroller.MercenaryHired.SkillPower) / 100.0f;
        }
        DMGoriginal = DMG;

        // A higher accuracy stat gives a smaller spread: a stat of 4 gives 16 / 4 * 4 = 16 pixels.
        ACC = (16 / GunData.GetGunACC(ID, GunData.GetGunUpgradeLv(ID))) * 4;
        RMP = GunData.GetGunFRATE(ID, GunData.GetGunUpgradeLv(ID)) * 60;
        Fatal = GunData.GetGunFATAL(ID, GunData.GetGunUpgradeLv(ID));
        OVERHEAT = GunData.GetGunOVERHEAT(ID, GunData.GetGunUpgradeLv(ID));
        OVERHEATED = GunData.GetGunOVERHEATED(ID);

        // Each reload upgrade point takes 0.1 s off a 2.2 s base, e.g. 5 points give 1.7 s.
        ReloadTime = 2.2f-(0.1f * GunData.GetGunRELOAD(ID, GunData.GetGunUpgradeLv(ID)));

        CsCost = GunData.GetGunAmmmoCost(ID);
    }

    /// <summary>
    /// Reloads both overheat values from GunData, which resets the heat built up during play to the
    /// stored value.
    /// </summary>
    public void UpdateOverHeat() {
        OVERHEAT = GunData.GetGunOVERHEAT(ID, GunData.GetGunUpgradeLv(ID));
        OVERHEATED = GunData.GetGunOVERHEATED(ID);
    }

    void Update() {
        if (waittime > 0) {
            waittime -= Time.deltaTime;
        }
        // Keeps the count within range before it is used as a ratio below.
        OVERHEATED = Mathf.Clamp(OVERHEATED, 0, OVERHEAT);

        // The bar width is the heat ratio, and the bar shifts left as it shrinks so it stays
        // anchored. With OVERHEAT 20 and OVERHEATED 5, scale is 0.25 and x is -74 * 15 / 20 =
        // -55.5.
        gamecontroller.guicontroller.OverheatBar.transform.localScale = new Vector3((1f * OVERHEATED) / OVERHEAT, 1, 1);
        gamecontroller.guicontroller.OverheatBar.transform.localPosition = new Vector3(-74f*(OVERHEAT-OVERHEATED)/OVERHEAT, 0, -1);

    }

    /// <summary>
    /// Shows this gun's icon and the auto-aim viewfinder and switch only for AUTOAIM guns; the
    /// other branch also turns the normal viewfinder on.
    /// </summary>
    public void Active() {
        gamecontroller.guicontroller.GunPlaceHolder.sprite = Image;
        if (skill == GunsSkill.AUTOAIM) {
            gamecontroller.autoAimViewFinder.gameObject.SetActive(true);
            gamecontroller.AutoAimSwitch.SetActive(true);
        } else {
            gamecontroller.autoAimViewFinder.gameObject.SetActive(false);
            gamecontroller.AutoAimSwitch.SetActive(false);
            gamecontroller.NormalViewFinder.SetActive(true);
        }
    }

    public void Deactive() {
    }

    public void NextTutorial() {
        MenuController.TutorialPage++;
    }

    /// <summary>
    /// Called while the player fires. It starts an automatic reload when the magazine is empty,
    /// plays the empty click when nothing is left, and otherwise fires at most once per cooldown.
    /// </summary>
    public void Shooting(float aim) {
        // Firing on tutorial page 15 moves the tutorial to page 16.
        if(MenuController.IsTutorial && MenuController.TutorialPage == 15) {
            MenuController.TutorialPage = 16;
        }

        // The reload starts only if reserve ammo exists or the player has infinite bullets.
        if(Ammo <= 0 && gunenum != GunEnum.Reloading) {
            if(AmmoTotal > 0 || playercontroller.INFINITE_BULLETS) {
                gunenum = GunEnum.Reloading;
                StartCoroutine(Reload());
            }
        }

        // When infinite bullets start a reload above, gunenum is already Reloading here, so the
        // empty sound does not play.
        if(Ammo == 0 && gunenum != GunEnum.Reloading && AmmoTotal == 0 && GunEmpty != null) {
            GunEmpty.Play();
        }


        // All three must hold: not reloading, cooldown over, and a round loaded.
        if ((gunenum == GunEnum.ReadyToShot) &&  waittime <= 0 && Ammo > 0) {
            playercontroller.Aim += 0.25f;
            Shot(aim);
            waittime = timebetweenshots;
            Ammo--;
            //OverHeat
            if(OVERHEATED < OVERHEAT) {
                OVERHEATED++;
            }


            //OverHeat Damage
            if((1f * OVERHEATED) / OVERHEAT > 0.5) {
                gamecontroller.guicontroller.SkipOverheat.SetActive(true);
                gamecontroller.ActivateOverheatHint();
            } else {
                gamecontroller.guicontroller.SkipOverheat.SetActive(false);
            }

            // Damage falls linearly with heat by up to 10%: at 10 of 20 it is 0.95 times the base,
            // and at full heat 0.9 times.
            DMG = DMGoriginal * (1 - (((1f * OVERHEATED) / OVERHEAT) * 0.1f));

        }
    }

    /// <summary>
    /// Counts a reload request even when none starts; a reload begins only with ammo available, a
    /// magazine that is not full and no reload in progress.
    /// </summary>
    public void ForceReload() {
        GameController.ReloadsDone++;
        if(AmmoTotal > 0 || playercontroller.INFINITE_BULLETS) {
            if (Ammo != CS && gunenum != GunEnum.Reloading) {
                gunenum = GunEnum.Reloading;
                StartCoroutine(Reload());
            }
        }
    }

    /// <summary>
    /// While paused, no shot effects, hit tests or counters happen.
    /// </summary>
    void Shot(float aim) {
        if (GameController.isPause) return;

        // The spread is copied from ACC at the moment of the shot.
        acc = ACC;
        // The camera controller receives the gun ID and shot interval.
        gamecontroller.cameraController.Shot(ID, timebetweenshots);
        StopCoroutine(Recoil());
		Animator.speed = 1;
        if(ShotAnim) {
            if (ShotSound1 != null) {
                ShotSound1.pitch = Random.Range(0.95f, 1.05f);
                ShotSound1.Play();
            }
            Animator.Play("Shot");
        } else {
            if (ShotSound2 != null) {
                ShotSound2.pitch = Random.Range(0.95f, 1.05f);
                ShotSound2.Play();
            }
            Animator.Play("Shot1");
        }

        ShotAnim = !ShotAnim;
        if(ReverbSound != null) {
            // Restarting the reverb means only the most recent shot's tail is heard, after
            // ReverbSoundDelay.
            ReverbSound.Stop();
            ReverbSound.PlayDelayed(ReverbSoundDelay);
        }

		// Restarting by name keeps the muzzle flash lit for 0.1 s after the latest shot in a
		// burst.
		StopCoroutine("Flash");
		StartCoroutine("Flash");
		gamecontroller.Shots++;

		// Each skill casts one ray; they differ in the aim origin, which targets take damage,
		// whether a projectile is spawned, and the stun roll.
		switch (skill) {
		case GunsSkill.NORMAL:

			// Screen centre plus a random offset of up to ±acc/2 on each axis, e.g. ±8 pixels when
			// acc is 16.
			x = Screen.width / 2;
			y = Screen.height / 2;

			x += Random.Range (-acc / 2.0f, acc / 2.0f);
			y += Random.Range (-acc / 2.0f, acc / 2.0f);

			ray = camera.ScreenPointToRay(new Vector3(x, y, 0));

                // Target components are looked up on the hit collider's root, so a hit on any
                // child collider resolves to the whole object.
                if (Physics.Raycast(ray, out hit))
                {
				enemy = (EnemyController) hit.transform.root.GetComponent(typeof(EnemyController));
				if (enemy != null) {
					gamecontroller.Hits++;
                    // The collider tag chooses the damage: Body takes plain DMG and Head takes
                    // 1.5x plus a coin reward. A hit with neither tag still counts in Hits.
                    if (hit.transform.tag == "Body")
                    {
                        enemy.Hit(hit.point, DMG);
                    }
                    
                    if (hit.transform.tag == "Head")
                    {
                        HeadShotReward();
                        enemy.HeadShot(hit.point, DMG * 1.5f);
                    }
							
						// Integer Random.Range returns 0..99, so the <= test succeeds for Fatal +
						// 1 values: Fatal 1 gives a 2% chance.
						if (Random.Range (0, 100) <= Fatal) {
							gamecontroller.CriticalHits += 1;
							enemy.Fatal(hit.point);
						}
						// Only NORMAL guns roll stun, and enemies with ID 4 are never stunned.
						if (Random.Range (0, 100) <= StuntChance && enemy.ID != 4) {
							enemy.StartStun ();
						}
				}
				//ITEM
				crate = (Crate) hit.transform.root.GetComponent(typeof(Crate));
				if (crate != null) {
					gamecontroller.Hits += 1;
					crate.Shot (1);
				}

				//ITEM
				barrel = (Barrel) hit.transform.root.GetComponent(typeof(Barrel));
				if (barrel != null) {
					gamecontroller.Hits += 1;
					barrel.Shot (1);
				}
				//BOSS
				throwObject = (ThrowObject) hit.transform.root.GetComponent(typeof(ThrowObject));
				if (throwObject != null){
					gamecontroller.Hits += 1;
					throwObject.Shot (1);
				}


				boss = (BossController) hit.transform.root.GetComponent(typeof(BossController));
				if (boss != null) {
					gamecontroller.Hits += 1;
                    if (hit.transform.tag == "Body")
                    {
                        boss.Hit(hit.point, DMG);
                    }
                    
                    if (hit.transform.tag == "Head")
                    {
                        HeadShotReward();
                        // Boss headshots are multiplied by 1.25 instead of the 1.5 used for
                        // enemies.
                        boss.HeadShot(hit.point, DMG * 1.25f);
                    }
                        
				}
                    
					// Impact effects spawn only on surfaces tagged Ground.
					if (hit.transform.tag == "Ground" && ShotParticleOnGround != null) {
						Instantiate (ShotParticleOnGround, hit.point,ShotParticleOnGround.transform.localRotation);
					}
			}

			break;
		// Same single ray as NORMAL but without the stun roll. Throw-object hits here are not
		// added to Hits.
		case GunsSkill.SHOTGUN:
			x = Screen.width / 2;
			y = Screen.height / 2;

			x += Random.Range (-acc / 2.0f, acc / 2.0f);
			y += Random.Range (-acc / 2.0f, acc / 2.0f);

			ray = camera.ScreenPointToRay(new Vector3(x, y, 0));
            if (Physics.Raycast(ray, out hit))
            {
				enemy = (EnemyController) hit.transform.root.GetComponent(typeof(EnemyController));
				if (enemy != null) {
					gamecontroller.Hits += 1;
                    if (hit.transform.tag == "Body")
                    {
                        enemy.Hit(hit.point, DMG);
                    }

                    if (hit.transform.tag == "Head")
                    {
                        HeadShotReward();
                        enemy.HeadShot(hit.point, DMG * 1.5f);
                    }
							
						if (Random.Range (0, 100) <= Fatal) {
							gamecontroller.CriticalHits += 1;
							enemy.Fatal(hit.point);
						}

				}

				//ITEMS
				crate = (Crate) hit.transform.root.GetComponent(typeof(Crate));
				if (crate != null) {
					gamecontroller.Hits += 1;
					crate.Shot (1);
				}

				//ITEMS
				barrel = (Barrel) hit.transform.root.GetComponent(typeof(Barrel));
				if (barrel != null) {
					gamecontroller.Hits += 1;
					barrel.Shot (1);
				}

				boss = (BossController) hit.transform.root.GetComponent(typeof(BossController));
				if (boss != null) {
					gamecontroller.Hits += 1;
                    if (hit.transform.tag == "Body")
                    {
                        boss.Hit(hit.point, DMG);
                    }

                    if (hit.transform.tag == "Head")
                    {
                        HeadShotReward();
                        boss.HeadShot(hit.point, DMG * 1.25f);
                    }
				}

					if (hit.transform.tag == "Ground" && ShotParticleOnGround != null) {
						Instantiate (ShotParticleOnGround, hit.point,ShotParticleOnGround.transform.localRotation);
					}

				//BOSS
				throwObject = (ThrowObject) hit.transform.root.GetComponent(typeof(ThrowObject));
				if (throwObject != null){
					throwObject.Shot (1);
				}
			}
			break;
		// Enemies take damage only on headshots here, delayed until the projectile arrives; bodies
		// are left to the GunExplode spawned below.
		case GunsSkill.MASSDESTRUCTION:
			x = Screen.width / 2;
			y = Screen.height / 2;

			x += Random.Range (-acc / 2.0f, acc / 2.0f);
			y += Random.Range (-acc / 2.0f, acc / 2.0f);

			ray = camera.ScreenPointToRay(new Vector3(x, y, 0));
            if (Physics.Raycast(ray, out hit))
            {
				enemy = (EnemyController) hit.transform.root.GetComponent(typeof(EnemyController));
				if (enemy != null) {
					gamecontroller.Hits++;
						if (hit.transform.tag == "Head") {
                        HeadShotReward();
							// The delay is distance / BulletSpeed * 2, the same as the
							// projectile's explosion time in SpawnBullet.
							enemy.HeadShot(hit.point, DMG * 1.5f, Vector3.Distance (hit.point, PositionOut.transform.position) / BulletSpeed * 2.0f);
						}
						if (Random.Range (0, 100) <= Fatal) {
							gamecontroller.CriticalHits += 1;
							enemy.Fatal(hit.point);
						}


				}

				boss =(BossController) hit.transform.root.GetComponent(typeof(BossController));
				if (boss != null) {
					gamecontroller.Hits++;
						if (hit.transform.tag == "Body") {
							boss.Hit (hit.point,DMG);
						}

						if (hit.transform.tag == "Head") {
                        HeadShotReward();
							boss.HeadShot (hit.point, DMG * 1.25f, Vector3.Distance (hit.point, PositionOut.transform.position) / BulletSpeed * 2.0f);
						}
				}

				//ITEM
				crate = (Crate) hit.transform.root.GetComponent(typeof(Crate));
				if (crate != null) {
					gamecontroller.Hits += 1;
					crate.Shot (1);
				}

				//ITEM
				barrel = (Barrel) hit.transform.root.GetComponent(typeof(Barrel));
				if (barrel != null) {
					gamecontroller.Hits += 1;
					barrel.Shot (1);
				}

				//BOSS
				throwObject = (ThrowObject) hit.transform.root.GetComponent(typeof(ThrowObject));
				if (throwObject != null){
					gamecontroller.Hits += 1;
					throwObject.Shot (1);
				}

				// The projectile flies to the hit point, or to FakeTarget when nothing was hit.
				SpawnBullet (hit.point);
			} else {
				if (FakeTarget != null)  {
					SpawnBullet (FakeTarget.transform.position);
				}

			}
			break;
		// Aims from the auto-aim viewfinder's screen position when it is shown, otherwise from the
		// centre; the spread is added either way.
		case GunsSkill.AUTOAIM:
                if (gamecontroller.autoAimViewFinder.gameObject.activeSelf) {
                    x = gamecontroller.autoAimViewFinder.ViewFinderOnPerspCam.x;
                    y = gamecontroller.autoAimViewFinder.ViewFinderOnPerspCam.y;
                } else {
                    x = (Screen.width / 2);
                    y = (Screen.height / 2);
                }
			x += Random.Range (-acc / 2.0f, acc / 2.0f);
			y += Random.Range (-acc / 2.0f, acc / 2.0f);

			ray = camera.ScreenPointToRay(new Vector3(x, y, 0));
                if (Physics.Raycast(ray, out hit))
                {
				enemy = (EnemyController) hit.transform.root.GetComponent(typeof(EnemyController));
				if (enemy != null) {
					gamecontroller.Hits += 1;
                    if (hit.transform.tag == "Body")
                    {
                        enemy.Hit(hit.point, DMG);
                    }

                    if (hit.transform.tag == "Head")
                    {
                        HeadShotReward();
                        enemy.HeadShot(hit.point, DMG * 1.5f);
                    }

						if (Random.Range (0, 100) <= Fatal) {
							gamecontroller.CriticalHits += 1;
							enemy.Fatal(hit.point);
						}

				}
				//ITEMS
				crate = (Crate) hit.transform.root.GetComponent(typeof(Crate));
				if (crate != null) {
					gamecontroller.Hits += 1;
					crate.Shot (1);
				}

				//ITEMS
				barrel = (Barrel) hit.transform.root.GetComponent(typeof(Barrel));
				if (barrel != null) {
					gamecontroller.Hits += 1;
					barrel.Shot (1);
				}
				boss = (BossController) hit.transform.root.GetComponent(typeof(BossController));
				if (boss != null) {
					gamecontroller.Hits += 1;
                    if (hit.transform.tag == "Body")
                    {
                        boss.Hit(hit.point, DMG);
                    }

                    if (hit.transform.tag == "Head")
                    {
                        HeadShotReward();
                        boss.HeadShot(hit.point, DMG * 1.25f);
                    }
                        
				}

					if (hit.transform.tag == "Ground" && ShotParticleOnGround != null) {
						Instantiate (ShotParticleOnGround, hit.point,ShotParticleOnGround.transform.localRotation);
					}

				//BOSS
				throwObject = (ThrowObject) hit.transform.root.GetComponent(typeof(ThrowObject));
				if (throwObject != null){
					throwObject.Shot (1);
				}
			}

			break;
		}

	}

	/// <summary>
	/// Pushes the gun back 0.01 along local z for 0.01 s, then restores the position saved in
	/// Start.
	/// </summary>
	IEnumerator Recoil() {

		Vector3 position = transform.localPosition;
		position.z -= 0.01f;
		transform.localPosition = position;

		yield return new WaitForSeconds (0.01f);

		transform.localPosition = originalposition;

	}

	/// <summary>
	/// Flight time is distance / BulletSpeed, e.g. 20 units at speed 10 is 2 s. The iTween move
	/// eases in over that time, and the object is destroyed at twice it.
	/// </summary>
	private void SpawnBullet(Vector3 target) {
		if (Bullet != null) {
			float time = Vector3.Distance (target, PositionOut.transform.position) / BulletSpeed;
			GameObject bullet = Instantiate (Bullet, PositionOut.transform.position, transform.rotation);
			iTween.MoveTo (bullet, iTween.Hash ("position", target, "time", time, "easetype", iTween.EaseType.easeInSine));
			// MASSDESTRUCTION projectiles carry the current DMG to GunExplode and go off at the
			// same time the object is destroyed.
			if (skill == GunsSkill.MASSDESTRUCTION) {
				bullet.GetComponent<GunExplode> ().gameController = gamecontroller;
				bullet.GetComponent<GunExplode> ().Dmg = DMG;
				bullet.GetComponent<GunExplode> ().Bang (time * 2.0f);
			}
			Destroy (bullet, time*2.0f);
		}
	}

	/// <summary>
	/// Shows the muzzle object for 0.1 s; the null checks allow guns without one.
	/// </summary>
	IEnumerator Flash() {
		if(Muzzle != null) {
			Muzzle.SetActive (true);
		}
		yield return new WaitForSeconds (0.1f);
		if(Muzzle != null) {
			Muzzle.SetActive (false);
		}
	}

	/// <summary>
	/// NO_RELOAD refills instantly in one frame; otherwise the gun is locked for ReloadTime with
	/// animations and GUI feedback.
	/// </summary>
	IEnumerator Reload() {

        if (playercontroller.NO_RELOAD) {
            // The loaded rounds go back into the reserve before refilling, so none are lost. Ammo
            // 3, reserve 10 and CS 8 give reserve 13, then 5, and a magazine of 8.
            AmmoTotal += Ammo;
            Ammo = 0;

            int temp;
            if (AmmoTotal >= CS || playercontroller.INFINITE_BULLETS) {
                temp = CS;
            } else {
                temp = (AmmoTotal);
            }
            // With infinite bullets the magazine is filled to CS and the reserve is never reduced.
            if (!playercontroller.INFINITE_BULLETS) { //Se não for infinito
                AmmoTotal -= temp; //Tira as novas balas do total
            }
            Ammo = temp;
            gunenum = GunEnum.ReadyToShot;
        } else {
            if (ReloadSound != null) {
                ReloadSound.Play();
            }
            // Gun switching is blocked until the timed branch ends.
            playercontroller.canSwipeGun = false;
            gamecontroller.cameraController.Reload(ID, ReloadAnimationTime);
            playercontroller.gamecontroller.guicontroller.reloadAnim.StartReload();
            if (Animator != null) {
                // Scales the clip to the reload length: a 1 s clip with a 2 s reload plays at 0.5
                // speed.
                Animator.speed = ReloadAnimationTime / ReloadTime;
                Animator.Play("Reload");
            }

            AmmoTotal += Ammo;
            Ammo = 0;

            float time = ReloadTime;
            int temp;
            // The refill amount is fixed before the wait, and the reserve is reduced only after
            // it.
            if (AmmoTotal >= CS || playercontroller.INFINITE_BULLETS) {
                temp = CS;
            } else {
                temp = (AmmoTotal);
            }

            // Counts down by frame time, so the wait follows Time.deltaTime.
            while (time > 0) {
                time -= Time.deltaTime;
                yield return null;
            }
            if (!playercontroller.INFINITE_BULLETS) { //Se não for infinito
                AmmoTotal -= temp; //Tira as novas balas do total
            }
            Ammo = temp;
            playercontroller.gamecontroller.guicontroller.reloadAnim.StopReload();
            playercontroller.UpdateGuns();

            // Finishing a reload on tutorial page 17 starts the wave manager and sets
            // resumetointro.
            if (MenuController.IsTutorial && MenuController.TutorialPage == 17) {
                MenuController.tutorialPage = 18;
                gamecontroller.wavemanager.gameObject.SetActive (true);
				if (!gamecontroller.resumetointro) {
					gamecontroller.resumetointro = true;
				}
            }


            // Shooting and switching are allowed again only after the magazine is refilled.
            gunenum = GunEnum.ReadyToShot;
            playercontroller.canSwipeGun = true;
        }
        

    }

    /// <summary>
    /// During the tutorial, a purchase is free and advances page 16 to 17. Otherwise it debits
    /// CsCost normal coins only when the balance covers it; either way it adds one magazine (CS) to
    /// the reserve.
    /// </summary>
    public void BuyAmmo() {
        if(MenuController.IsTutorial) {
            if(MenuController.TutorialPage == 16) {
                MenuController.TutorialPage = 17;
            }
            AmmoTotal += CS;
            playercontroller.UpdateGuns();

        }  else if (VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()) >= CsCost) {
            VirtualCurrencyManager.DebitCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), CsCost);
            AmmoTotal += CS;
            playercontroller.UpdateGuns();
        }

    }
    /// <summary>
    /// Every headshot on an enemy or boss, whatever the skill, pays 5 normal coins and adds to the
    /// headshot count.
    /// </summary>
    void HeadShotReward()
    {
        VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), 5);
        gamecontroller.Headshots++;
    }

    private void SetStats() {
    }

    /// <summary>
    /// Only the reload sound's volume follows the global sound setting.
    /// </summary>
    public void UpdadeAudioVolume() {
        if (Global.SoundVolume) {
            if(ReloadSound != null) {
                ReloadSound.volume = 100;
            }
        }
        else {
            if (ReloadSound != null) {
                ReloadSound.volume = 0;
            }
        }
    }

}
