/*
 * Runs one allied mercenary as a per-frame state machine. SCANING looks for the nearest enemy on a
 * proficiency-based interval; SHOOTING fires at that target; RELOAD counts down and refills the
 * clip; DEAD does nothing. LoadStats reads every stat from MercenaryData by ID and upgrade level
 * when Start runs. Hit and Heal change HP, and UpdataHPBar redraws the bar each frame; with the
 * HEALTH_REGENERATION skill it also heals the player. The SwichTo* helpers never leave DEAD; only
 * Heal sets the state directly and so revives the mercenary.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MercenaryAIController : MonoBehaviour
{
	public Vector3 HeadStartRot;
	public Vector3 NeckStartRot;
	public GameController gameController;
	public MercenaryEnum mercenaryEnum;
	public MercenaryEnumSkill mercenaryEnumSkill;
	public int SkillPower;
	public Animator animator;
	public MercenaryAIEnum mercenaryAIEnum;
	public float time;
	public float reloadtime;
	public AudioSource ShotSound;
	public AudioSource ReverbSound;


	/// <summary>
	/// Must be set before Start, because LoadStats reads it there.
	/// </summary>
	public int ID;
	private int UPGRADE;
	private int SURVIVE;
	private int PROFICIENCY;
	private int HEADSHOT;
	private int DAMAGE;
	private int FRATE;
	private int CS;
	private int Ammo;
	private float RELOADTIME;
	public float HP;
	public float MAXHP;
	private float HeadShotProb;
	public float TimeBetweenShots;


	public GameObject Muzzle;
	public GameObject HPBar;
	public GameObject HPBarBG;
	public GameObject BarHP;
	public GameObject Head;
	public GameObject Neck;

	private EnemyController Target;
	// Use this for initialization
	private void Start()
	{
		// Captured so Heal can tween the head and neck back to this pose.
		HeadStartRot = Head.transform.localRotation.eulerAngles;;
		NeckStartRot = Neck.transform.localRotation.eulerAngles;
		RotateHead(HeadStartRot, 0.3f);
		RotateNeck(NeckStartRot, 0.3f);
		SwichToScaning();
		LoadStats();

	}

	public void Heal()
	{
		GameController.MedkitUsed++;
		Global.Medkit--;
		RotateHead(HeadStartRot, 0.3f);
		RotateNeck(NeckStartRot, 0.3f);
		HP = MAXHP;
		HPBarBG.SetActive(true);
		mercenaryAIEnum = MercenaryAIEnum.SCANING;
	}

	// Update is called once per frame
	private void Update()
	{
		UpdataHPBar();



		switch (mercenaryAIEnum)
		{
			case MercenaryAIEnum.SCANING:
				time += Time.deltaTime;
				// The interval is 3 * (1 - PROFICIENCY / 16) seconds. Example: 8 gives 1.5 s, and
				// 16 or more scans every frame.
				if (time >= 3f * (1f - ((float)PROFICIENCY / 16f)))
				{
					time = 0f;
					Target = FindTarget();
					if (Target != null)
					{
						SwichToShooting();
					}
				}
				break;

			case MercenaryAIEnum.SHOOTING:
				time += Time.deltaTime;
				if (Target == null)
				{
					time = 0f;
					SwichToScaning();
				}
				else
				{
					if (Target.AI == EnemyAI.Dying)
					{
						time = 0f;
						SwichToScaning();
					}
					else
					{
						// Example: FRATE 4 gives TimeBetweenShots 0.5, and PROFICIENCY 8 halves it
						// to 0.25 s. While paused the timer still resets, so shots are skipped
						// rather than queued.
						if (time >= TimeBetweenShots * (1f - (PROFICIENCY / 16f)))
						{
							time = 0f;
							if (!GameController.isPause)
							{
								Shot();
							}
						}
					}
				}



				break;

			case MercenaryAIEnum.RELOAD:


				// After refilling to CS, the mercenary returns to SHOOTING with the same target;
				// if that target is gone, SHOOTING rescans.
				if (reloadtime <= 0)
				{
					Ammo = CS;
					SwichToShooting();
				}
				else
				{
					reloadtime -= Time.deltaTime;
				}

				break;
		}
	}

	public void Hit(float DMG)
	{
		// Truncated before the damage, so the sound plays only on the hit that crosses half HP
		// downward. Example: MAXHP 100, HP 60, DMG 15 gives 45, which plays the sound.
		int i = (int)HP;
		HP -= DMG;

		if (i >= MAXHP * 0.5f && HP < MAXHP * 0.5f)
		{
			gameController.PlayLowHpSound();
		}

		if (HP <= 0f)
		{
			SwichToDead();
		}
		else
		{
			gameController.HealMercenaryButton.SetActive(true);
		}
	}

	private void UpdataHPBar()
	{
		if (mercenaryEnumSkill == MercenaryEnumSkill.HEALTH_REGENERATION)
		{
			// Heals SkillPower / 60 HP per second, capped at HPMAX. This runs every frame whatever
			// the mercenary's state.
			gameController.playercontroller.HP += Time.deltaTime * SkillPower / 60f;

			if (gameController.playercontroller.HP > gameController.playercontroller.HPMAX)
			{
				gameController.playercontroller.HP = gameController.playercontroller.HPMAX;
			}

		}

		if (HP <= 0f)
		{
			HP = 0f;
			HPBarBG.SetActive(false);
		}


		if (HPBar != null)
		{
			// Example: at half HP the scale is 0.005 and x is -0.37, which keeps the bar's left
			// edge in place.
			HPBar.transform.localScale = new Vector3(HP / MAXHP * 0.01f, 0.01f, 0f);
			HPBar.transform.localPosition = new Vector3(-0.74f * (MAXHP - HP) / MAXHP, HPBar.transform.localPosition.y, HPBar.transform.localPosition.z);
			Vector3 vector = gameController.playercontroller.transform.position - BarHP.transform.position;
			if(vector != Vector3.zero)
			{

				Quaternion quaternion = gameController.playercontroller.transform.rotation;
				BarHP.transform.rotation = quaternion;
			}

		}
	}

	private void LoadStats()
	{
		UPGRADE = MercenaryData.GetMercenaryUpgradeLv(ID);
		SURVIVE = MercenaryData.GetSurvive(ID, UPGRADE);
		PROFICIENCY = MercenaryData.GetProfiency(ID, UPGRADE);
		HEADSHOT = MercenaryData.GetHeadShot(ID, UPGRADE);
		DAMAGE = MercenaryData.GetDamage(ID, UPGRADE);
		FRATE = MercenaryData.GetFRate(ID, UPGRADE);
		SkillPower = MercenaryData.GetMercenarySkillPower(ID, UPGRADE);
		CS = MercenaryData.GetCS(ID, UPGRADE);
		Ammo = CS;
		RELOADTIME = MercenaryData.GetRELOADTIME(ID, UPGRADE);
		// Example: SURVIVE 12 gives 120 HP. TimeBetweenShots is 2 / FRATE seconds, and FRATE 0
		// yields infinity, so no shot fires.
		HP = SURVIVE * 10;
		MAXHP = HP;
		HeadShotProb = HEADSHOT;
		TimeBetweenShots = 1f / (FRATE / 2f);
	}

	private EnemyController FindTarget()
	{
		EnemyController result = null;
		// Only enemies within 100 units count, and null slots are skipped. Returns null when
		// nothing is in range.
		float nearestDistance = 100f;
		for (int i = 0; i < gameController.wavemanager.EnemysOnMap.Length; i++)
		{
			if (gameController.wavemanager.EnemysOnMap[i] != null && Vector3.Distance(transform.position, gameController.wavemanager.EnemysOnMap[i].transform.position) < nearestDistance)
			{
				result = gameController.wavemanager.EnemysOnMap[i].GetComponent<EnemyController>();
				nearestDistance = Vector3.Distance(transform.position, gameController.wavemanager.EnemysOnMap[i].transform.position);
			}
		}
		return result;
	}

	private void FacetoTarget()
	{
		Vector3 vector = Target.transform.position - transform.position;
		if (vector != Vector3.zero)
		{
			RotateHead(new Vector3(0f, 0f, Quaternion.LookRotation(this.Target.transform.position - this.Head.transform.position).eulerAngles.y + 140f), 0.3f);

		}
	}

	private void Shot()
	{
		if (Target != null)
		{
			FacetoTarget();
		}
		// Reload starts once Ammo is used up, so a clip of CS fires CS shots.
		if (Ammo <= 0)
		{

			SwichToRELOAD();
		}
		else if (Target != null)
		{
			if (ShotSound != null)
			{
				ShotSound.Play();
			}

			Ammo--;

			// HEADSHOT works as a percent chance. Example: 25 gives about one hit in four at 1.5
			// times DAMAGE.
			if (Random.Range(0f, 100f) <= HeadShotProb)
			{
				Target.HeadShot(DAMAGE * 1.5f);
			}
			else
			{
				Target.Hit(DAMAGE);
			}

			MonoBehExtensions.StartCoroutine(this, Flash);

		}
		else
		{
			SwichToScaning();
		}
	}

	private void SwichToRELOAD()
	{
		if (mercenaryAIEnum != MercenaryAIEnum.DEAD)
		{
			reloadtime = RELOADTIME;
			mercenaryAIEnum = MercenaryAIEnum.RELOAD;
		}
	}

	private void SwichToScaning()
	{
		if (mercenaryAIEnum != MercenaryAIEnum.DEAD)
		{
			mercenaryAIEnum = MercenaryAIEnum.SCANING;
		}
	}

	private void SwichToShooting()
	{
		if (mercenaryAIEnum != MercenaryAIEnum.DEAD)
		{
			mercenaryAIEnum = MercenaryAIEnum.SHOOTING;
		}
	}

	private void SwichToDead()
	{
		// The sound plays only on the first death, but the neck tween is reapplied on every call.
		if (mercenaryAIEnum != MercenaryAIEnum.DEAD && gameController.MercenaryDying != null)
		{
			gameController.MercenaryDying.Play();
		}

		RotateNeck(new Vector3(20f, 0f, 0f), 1f);
		mercenaryAIEnum = MercenaryAIEnum.DEAD;
	}

	private IEnumerator Flash()
	{
		if(Muzzle != null)
		{
			Muzzle.SetActive(true);
		}
		yield return new WaitForSeconds(0.1f);
		if (Muzzle != null)
		{
			Muzzle.SetActive(false);
		}
	}

	public void RotateHead(Vector3 rotate, float time)
	{
		// Stopping first keeps an older tween from fighting the new rotation.
		iTween.Stop(Head);
		iTween.RotateTo(Head, iTween.Hash("rotation", rotate, "time", time, "easetype", iTween.EaseType.easeInOutQuad, "isLocal", true));
	}

	public void RotateNeck(Vector3 rotate, float time)
	{
		iTween.Stop(Neck);
		iTween.RotateTo(Neck, iTween.Hash("rotation", rotate, "time", time, "easetype", iTween.EaseType.easeInOutQuad, "isLocal", true));
	}
}
