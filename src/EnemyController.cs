/*
 * Runs one enemy's movement, attacks, damage and death. Start finds the player, the ground, an
 * optional railroad and sometimes a hired mercenary as the target, then loads stats and snaps the
 * enemy to the ground. Each Update runs a state machine on the AI value: the walk states move
 * toward a stand-off point near the target and switch to attacking once within AtackRange, Throw
 * and Jump fire on 5-second timers, and Hited returns to the state saved by StartStun. The damage
 * entry points lower HP, and at zero they set Dying and start a death coroutine. That coroutine
 * pays kill rewards, dissolves the body, decrements the wave manager's count and destroys the
 * object.
 */
using UnityEngine;
using System.Collections;

public class EnemyController : MonoBehaviour
{
	[HideInInspector]
	public GameObject target;
	[HideInInspector]
	public GameObject targettoview;
	[HideInInspector]
	public PlayerController Player;
	[HideInInspector]
	public WaveManagerv2 wavemanager;
	[HideInInspector]
	public GameController gameController;
	public Renderer renderer;
	public int ID;

	public EnemysNormalType enemysNormalType;

	public GameObject SmallBlood;
	public GameObject HeadShotParticle;
	public GameObject FatalParticle;
	public GameObject StunParticle;
	public GameObject particle;
	public GameObject Explosion;
	public GameObject HPBar;
	public GameObject HPBarBG;
		
	public Collider Ground;
	public Collider Railroad;
	public Target TargetEnum;
	public Animator anim;
	float distance;

	public EnemyAI AI;
	Vector3 moveto;
	Vector3 moveoffset = Vector3.zero;
	public float AtackRange = 1f;
	float TimeToAttack = 1f;
	public string AttackAnim = "Kamikaze";
	public float AnimAttackScale = 1f;

	public AtackAnim[] atackAnim;
	public float AttackOffset = 1.26f;
	public float AttackTime = 3.833f;

	public GameObject ThrowObject;
	public GameObject ThrowPosition;
	public AnimationCurve loop;
	float DistanceToJump;
	float TimeToThrow = 5f;

	public int JumpToTarget = 3;
	float TimeToJump = 5f;
	bool GoRight;
	float WalkVDistance;

	public string walkZAnim = "Run";
	float DistanceToChangeDirection = 4f;

	public string walkAnim = "Run";
	public float AnimWalkScale = 1f;

	//DISSOLVE
	public Shader dissolveShader;
    public Texture2D dissolvePattern;
    public Color dissolveEmissionColor;
	float sliceAmount;
	bool dissolve = false;

	public float dissolveSpeed = 0.2f;
	EnemyAI TempAIForHited;

	public float HitedTime = 1f;
	public float OffsetOnGround = 0;	//Offset for the current object

	public EnemyColorEnum EnemyColor;
	Color MaterialColor;

	public float MAXHP = 100;
	public float HP = 100;
	public int ARMOR = 0;
	public float DMG = 1;
	public float TIMETOTARGET = 10;
	public float ATACKDELAY = 1f;
	public float SPEED = 2f;

	public GameObject HPBAR;
	public AudioSource[] WalkAudio;
	public AudioSource[] AttackAudio;
	public AudioSource[] DyingAudio;
	public GameObject Shadow;

	public int EXP = 2;
	public int CashForKill = 16;
	public int CashForHeadShot = 1;

	public bool IntroScene = false;

	public void PlayWalkAudio()
    {
        if (WalkAudio.Length > 0)
        {
            int i = Random.Range(0, WalkAudio.Length);
            WalkAudio[i].Play();
        }
    }

    public void PlayDyingAudio()
    {
        if (DyingAudio.Length > 0)
        {
            int i = Random.Range(0, DyingAudio.Length);
            DyingAudio[i].Play();
        }
    }
    
	void Start () 
	{	
		renderer.material.color = Color.white;
		Ground = GameObject.FindGameObjectWithTag("Ground").GetComponent<Collider>();
		if (!IntroScene)
		{
			if (Device.lowMemoryDevice)
			{
				iTween.FadeTo(HPBAR, iTween.Hash("alpha", 1f, "time", 1f));
			}
			if (GameObject.FindGameObjectWithTag("Railroad") != null)
			{
				Railroad = GameObject.FindGameObjectWithTag("Railroad").GetComponent<Collider>();
			}
		}


		// Random.Range with int bounds excludes the upper bound, so this is 0 or 1, an even chance
		// of starting toward the right.
		GoRight = (Random.Range(0 , 2) == 1);

		// The nested ifs turn Jump or Throw into Walk only for EnemyT7 and EnemyT4.
		if(AI == EnemyAI.Jump || AI == EnemyAI.Throw)
		if (enemysNormalType == EnemysNormalType.EnemyT7 || enemysNormalType == EnemysNormalType.EnemyT4)
			AI = EnemyAI.Walk;
			

		target = GameObject.FindGameObjectWithTag("Player");
		Player = target.GetComponent<PlayerController>();
		if (Player != null && !IntroScene) 
		{
			gameController = Player.gamecontroller;
		}
		// Random.Range(0, 100) yields 0 to 99, so "<= 10" accepts 11 of 100 values, about an 11%
		// chance. Jumping enemies never pick the mercenary.
		if (AI != EnemyAI.Jump && gameController != null && gameController.MercenaryHired != null && gameController.MercenaryHired.HP > 0 && Random.Range(0, 100) <= 10)
			TargetEnum = Target.MERCENARY;

		// This is measured to the player, before target may switch to the mercenary below. The
		// distance minus 3 is split across the jumps; for example, 18 units with 3 jumps gives 5
		// units per hop.
		DistanceToJump = (Vector3.Distance(target.transform.position, transform.position)-3f)/JumpToTarget;
		targettoview = GameObject.FindGameObjectWithTag("TargetToView");

		if (TargetEnum == Target.MERCENARY)
			target = gameController.MercenaryHired.gameObject;
		
		if (!IntroScene)
		{
			// EnemysStatsInit must run before the SPEED line below, because it sets TIMETOTARGET.
			InitStatsByColor();
			EnemysStatsInit();
		}

			
		// The enemy is grounded before the distance is measured, so the snapped height is included
		// in it.
		SetOnGround();
		anim = gameObject.GetComponent<Animator>();

		moveto = target.transform.position;
		distance = Vector3.Distance(moveto, gameObject.transform.position);

		WalkVDistance = distance/2;
		if (!IntroScene)
			SPEED = distance / TIMETOTARGET;
		FacetoTarget();
		if(AI == EnemyAI.Walk || AI == EnemyAI.WalkZ)
			StartWalk();
	}

	/// <summary>
	/// Tints the material while keeping its current alpha, and records MaterialColor, which Blink
	/// restores afterwards. An EnemyColor without a case leaves both untouched.
	/// </summary>
	void InitStatsByColor()
	{
		switch(EnemyColor)
		{
		case EnemyColorEnum.Normal:
			renderer.material.color = new Color (1f, 1f, 1f, renderer.material.color.a);
			MaterialColor = Color.white;
			break;
		case EnemyColorEnum.Green:
			renderer.material.color = new Color (0.15f, 1f, 0f, renderer.material.color.a);
			MaterialColor = new Color (0.15f, 1f, 0f);
			break;
		case EnemyColorEnum.Yellow:
			renderer.material.color = new Color (1f, 1f, 0f, renderer.material.color.a);
			MaterialColor = new Color (1f, 1f, 0f);
			break;
		case EnemyColorEnum.Violet:
			renderer.material.color = new Color (1f, 0f, 1f, renderer.material.color.a);
			MaterialColor = new Color (1f, 0f, 1f);
			break;
		case EnemyColorEnum.Red:
			renderer.material.color = new Color (1f, 0f, 0f, renderer.material.color.a);
			MaterialColor = new Color (1f, 0f, 0f);
			break;
		}
	}

	/// <summary>
	/// A random start point from 0 to 0.8 of the clip keeps enemies' run cycles out of step. The
	/// last speed assignment, AnimWalkScale, is the one that holds.
	/// </summary>
	void StartWalk()
	{
		if (!IntroScene)
			anim.Play("Run", 0, Random.Range(0f, 0.8f));
		else
			anim.Play("Run22", 0, Random.Range(0f, 0.8f));
		anim.speed = 1;
		anim.speed = AnimWalkScale;
	}

	void Update()
	{
		if(enemysNormalType == EnemysNormalType.EnemyT4)
			SetOnGround();

		if (!IntroScene)
			UpdataHPBar();
		if (target != null)
		{
			// Distance is taken to moveto, not to the target. In the walk states moveto is a point
			// 2 units short of the target, so attacks begin within AtackRange of that point.
			distance = Vector3.Distance(moveto, gameObject.transform.position);
			if(AI != EnemyAI.Stop)
			if(!IntroScene)
			if(AtackRange > distance)
			{
				SwitchAItoAttack();
			}
			switch(AI)
			{
			case EnemyAI.Walk:
				FacetoTarget();
				Vector3 temp = gameObject.transform.localPosition;
				// Moves along the enemy's own facing at SPEED units per second.
				temp = temp + SPEED*Time.deltaTime* transform.TransformDirection(Vector3.forward);		//Move
				gameObject.transform.localPosition = temp;

				// This is the stand-off point on the line from the target toward the enemy. For
				// example, with the target at the origin and the enemy at (0,0,10), the normalized
				// direction is (0,0,1) and moveto becomes (0,0,2).
				moveto = gameObject.transform.position - target.transform.position;
				moveto.Normalize();
				moveto = target.transform.position + moveto*2f;
				
				break;
			case EnemyAI.WalkZ:
				Vector3 temp1 = gameObject.transform.localPosition;
				// The enemy turns right once it is 4 or more units left of the target's x, and
				// left once it is 4 or more units right. Between those limits it keeps its
				// direction, so it weaves.
				if(DistanceToChangeDirection <= (temp1.x - target.transform.position.x)*-1f)
					GoRight = true;
				if(DistanceToChangeDirection <= temp1.x - target.transform.position.x)
					GoRight = false;

				// Within 5 units of the stand-off point, the enemy drops the weave and walks
				// straight in.
				if(distance < 5)
					AI = EnemyAI.Walk;
				
				// The yaw is mapped into -180..180 so it can be compared with ±40. The enemy turns
				// 5 degrees per frame until it reaches 40 degrees to that side.
				float rotAngle = transform.eulerAngles.y;
				if(GoRight)
				{
					if(rotAngle > 180)
						rotAngle -= 360f;
					if(rotAngle < 40f)
						transform.eulerAngles = new Vector3( 0, transform.eulerAngles.y +5, 0 );
					
					temp1 = temp1 + SPEED*Time.deltaTime* transform.TransformDirection(Vector3.forward);		//Move
					
				}
				else
				{
					if(rotAngle > 180)
						rotAngle -= 360f;
					if(rotAngle > -40f)
						transform.eulerAngles = new Vector3( 0, transform.eulerAngles.y -5, 0 );
					
					temp1 = temp1 + SPEED*Time.deltaTime* transform.TransformDirection(Vector3.forward);		//Move
				}
				gameObject.transform.localPosition = temp1;
				
				moveto = gameObject.transform.position - target.transform.position;
				moveto.Normalize();
				moveto = target.transform.position + moveto*2f;
				break;
			case EnemyAI.Throw:
				FacetoTarget();
				anim.speed = 1;
				// Throw is attempted every 5 seconds. Throw's own lock skips a throw that would
				// overlap the previous one.
				TimeToThrow -= Time.deltaTime;
				if(TimeToThrow < 0)
				{
					Throw();
					TimeToThrow = 5;
				}
				break;
			case EnemyAI.Jump:
				FacetoTarget();

				TimeToJump -= Time.deltaTime;
				if(TimeToJump < 0)
				{
					Jump();
					TimeToJump = 5;
				}
				break;
			// Retreat only plays the walk animation; this state moves nothing.
			case EnemyAI.Retreat:
				anim.speed = AnimWalkScale;
				anim.Play(walkAnim);
				break;
			case EnemyAI.Atack:
			// If the mercenary being attacked has died, the enemy re-targets the player and walks
			// again. A null mercenary is handled in AttackDmg instead.
			if(TargetEnum == Target.MERCENARY && gameController.MercenaryHired != null && gameController.MercenaryHired.HP <= 0)
			{
				TargetEnum = Target.PLAYER;
				target = gameController.playercontroller.gameObject;
				AI = EnemyAI.Walk;
				break;
			}
				FacetoTarget();
				anim.speed = 1;
				// TimeToAttack starts at ATACKDELAY from EnemysStatsInit, so the first strike also
				// waits one full delay.
				TimeToAttack -= Time.deltaTime;
				if(TimeToAttack < 0)
				{
					if (AttackAudio.Length > 0)
                    {
                        int i = Random.Range(0, AttackAudio.Length);
                        AttackAudio[i].Play();
                    }
					AtackPoint(target.transform.position);
					TimeToAttack = ATACKDELAY;
				}
				break;
			case EnemyAI.Stop:
				FacetoTarget();
				break;
			case EnemyAI.Hited:
				FacetoTarget();
				// The stun lasts HitedTime seconds; StartStun can extend it. Afterwards HitedTime
				// resets to 1 and the state saved in TempAIForHited is restored, with the run
				// animation restarted for walking states.
				if(HitedTime > 0)
				{
					HitedTime -= Time.deltaTime;
				}
				else
				{
					HitedTime = 1;
					if(AI != EnemyAI.Dying)
						AI = TempAIForHited;
					if(AI == EnemyAI.Walk || AI == EnemyAI.WalkZ)
						StartWalk();
				}
				break;
			};
		}
		
		// sliceAmount grows by dissolveSpeed per second and is written to the shader. Growth stops
		// once _DissolvePower passes 1; at 0.2 per second that is about 6.4 s, since sliceAmount
		// must exceed 1/sin(0.9) ≈ 1.28.
		if(dissolve)
		{
			sliceAmount += Time.deltaTime * dissolveSpeed;
			dissolve = true;
			DebugDisolve();
			
			if(renderer.material.GetFloat("_DissolvePower") > 1)
				dissolve = false;
		}
	}

	/// <summary>
	/// ThrowIsLocked stays set for 4.15 s (1.15 + 3) from the start of ThrowAnim.
	/// </summary>
	void Throw()
	{
		if(!ThrowIsLocked)
		{
			ThrowIsLocked = true;
			StartCoroutine(ThrowAnim());
		}
	}
	
	bool ThrowIsLocked = false;
	IEnumerator ThrowAnim()
	{
		anim.Play("Throw");
		yield return new WaitForSeconds(1.15f);
		if(AI != EnemyAI.Dying)
		{
			// The projectile carries this enemy's DMG and is registered with the game controller.
			// No projectile is spawned if the enemy started dying during the wind-up.
			GameObject thrownObject = Instantiate(ThrowObject, ThrowPosition.transform.position, Quaternion.identity);
			thrownObject.GetComponent<ThrowObject>().DMG = DMG;
			gameController.AddShootingDownObjects(thrownObject);
		}
		yield return new WaitForSeconds(3f);
		ThrowIsLocked = false;
	}

	bool JumpIsLocked = false;
	/// <summary>
	/// Each jump uses up one of the JumpToTarget hops; when none remain, calls do nothing.
	/// </summary>
	void Jump()
	{
		if(!JumpIsLocked && JumpToTarget > 0)
		{
			JumpToTarget--;
			JumpIsLocked = true;
			StartCoroutine(JumpAnim());
			StartCoroutine(JumpPos());
		}
	}

	/// <summary>
	/// The lock releases 5 s (1.45 + 2.15 + 1.4) after the jump starts, with the animation slowed
	/// to 0.2 speed in the middle. After the last hop the enemy switches to attacking.
	/// </summary>
	IEnumerator JumpAnim()
	{
		anim.Play("Jump");
		yield return new WaitForSeconds(1.45f);
		anim.speed = 0.2f;
		yield return new WaitForSeconds(2.15f);
		anim.speed = 1;
		yield return new WaitForSeconds(1.4f);
		JumpIsLocked = false;
		if(JumpToTarget == 0)
			SwitchAItoAttack();
	}

	public bool bat = false;
	/// <summary>
	/// After 1.1 s, the enemy moves forward for 2.5 s at DistanceToJump/2.5 units per second,
	/// covering one hop's distance. Its height is the starting y plus twice the loop curve sampled
	/// from 0 to 1. The shadow is hidden during the arc.
	/// </summary>
	IEnumerator JumpPos()
	{
		float oryginalY = transform.position.y;
		yield return new WaitForSeconds(1.1f);
		float time = 0;
		Shadow.SetActive(false);
		while(time < 2.5f)
		{ 
			time += Time.deltaTime;
			transform.position += DistanceToJump/2.5f* Time.deltaTime* transform.TransformDirection(Vector3.forward);
			transform.position = new Vector3(transform.position.x, oryginalY + loop.Evaluate(time/2.5f)*2f, transform.position.z);
			yield return null;
		}
		Shadow.SetActive(true);
	}

	Vector3 position;
	Vector3 RailroadPos;
	Vector3 GroundPos;
	Ray ray;
	/// <summary>
	/// Casts down from 2 units above the enemy with a 5-unit limit, so it finds surfaces from 2
	/// above to 3 below. A railroad hit is used unless the ground under it is higher, and the
	/// result is lifted by OffsetOnGround + 0.1. If nothing is hit, the position stays as it is.
	/// </summary>
	void SetOnGround()
	{
		position = gameObject.transform.position;
		position.y = position.y + 2f;

		
		
		ray = new Ray(position, Vector3.down);
		
		if(Railroad != null && Railroad.Raycast(ray, out hit, 5))
		{
			temp = hit.point;
			RailroadPos = temp;
			temp.y = temp.y + (OffsetOnGround + 0.1f);
			transform.position = temp;
			
			if(Ground.Raycast(ray, out hit, 5))
			{
				
				temp = hit.point;
				
				if(RailroadPos.y < temp.y)
				{
					temp.y = temp.y + (OffsetOnGround + 0.1f);
					transform.position = temp;
				}
			}
		}
		else
			if(Ground.Raycast(ray, out hit, 5))
			{
				temp = hit.point;
				temp.y = temp.y + (OffsetOnGround + 0.1f);
				transform.position = temp;
			}
	}
	
	/// <summary>
	/// hit and temp are scratch fields shared by SetOnGround calls.
	/// </summary>
	RaycastHit hit;
	Vector3 temp;
	
	/// <summary>
	/// Cancelling the pending hide keeps the bar visible while hits keep coming; it fades out 2 s
	/// after the last call.
	/// </summary>
	public void ShowHp()
	{
		CancelInvoke("HideHp");
		iTween.FadeTo(HPBAR, iTween.Hash("alpha", 1f, "time", 0.1f));
		Invoke("HideHp", 2f);
	}
	
	void HideHp()
	{
		iTween.FadeTo(HPBAR, iTween.Hash("alpha", 0, "time", 0.3f));
	}
	
	/// <summary>
	/// At 0 HP, HP is clamped and the background is hidden. The bar's x scale is HP/MAXHP*0.01, and
	/// it is shifted by -0.74 times the lost fraction; for example, half HP gives scale 0.005 and x
	/// -0.37. The bar copies the player's rotation.
	/// </summary>
	void UpdataHPBar()
	{
		if(HP <= 0)
		{
			HP = 0;
			HPBarBG.SetActive(false);
		}
		if(HPBar != null)
		{
			HPBar.transform.localScale = new Vector3(HP/MAXHP*0.01f, 0.01f, 0.01f);
			HPBar.transform.localPosition = new Vector3(-0.74f*(MAXHP-HP)/MAXHP, HPBar.transform.localPosition.y, 0f);
			Vector3 targetPostition = targettoview.transform.position - HPBAR.transform.position;
			if( targetPostition != Vector3.zero)
			{
				Quaternion targetRotation = Player.transform.rotation;
				HPBAR.transform.rotation = targetRotation;
			}
		}
	}

	/// <summary>
	/// Zeroing y makes the enemy turn only around the vertical axis. Enemies with bat set then get
	/// an extra 15 degrees of pitch each call.
	/// </summary>
	void FacetoTarget()
	{
		Vector3 targetPostition = target.transform.position - transform.position;
		if( targetPostition != Vector3.zero)
		{
			Vector3 targetPostition1 = target.transform.position - transform.position;
			targetPostition1.y = 0f;
			Quaternion targetRotation = Quaternion.LookRotation(targetPostition1);
			transform.rotation = targetRotation;
		}
		
		if(bat)
			transform.eulerAngles = new Vector3(transform.eulerAngles.x+15f, transform.eulerAngles.y, transform.eulerAngles.z);
	}

	/// <summary>
	/// Sets Walk and turns the enemy toward the point at its own height; the zero-vector check
	/// avoids LookRotation on a zero direction.
	/// </summary>
	void MoveForward(Vector3 target)
	{
		AI = EnemyAI.Walk;

		target.y = gameObject.transform.position.y;
		Vector3 targetPostition = target - transform.position;
		if( targetPostition != Vector3.zero)
		{
			Quaternion targetRotation = Quaternion.LookRotation(target - transform.position);
			transform.rotation = targetRotation;
		}
	}
	
	/// <summary>
	/// Casts forward along world z from 0.4 units ahead. On a hit at distance d, it pulls back by
	/// offset - d; for example, offset 1 and d 0.3 moves z by 0.4 - 0.7 = -0.3 net.
	/// </summary>
	void CorrectingPosition(float offset)
	{
		Vector3 correctedPosition = gameObject.transform.position;
		correctedPosition.z += 0.4f;
		
		Ray ray = new Ray(correctedPosition, Vector3.forward);
		RaycastHit hit;
		if(Physics.Raycast(ray, out hit, offset))
		{
			correctedPosition.z -= (offset - hit.distance);
			gameObject.transform.position = correctedPosition;
			correctedPosition = gameObject.transform.position;
			ray = new Ray(correctedPosition, Vector3.right);
		}
	}
	
	

	void AtackPoint(Vector3 target)
	{
		// Kamikaze attackers deal their damage at once while still in Atack, then explode and
		// become Dying, so they attack only once.
		if(AttackAnim == "Kamikaze")
		{
			AttackDmg();
			gameObject.GetComponent<KamikazeController>().Explosion();
			AI = EnemyAI.Dying;
			StartCoroutine(Explode());
		}
		else
		{
			target.y = gameObject.transform.position.y;
			// Other attackers apply damage AttackOffset seconds after the Attack animation starts.
			Invoke("AttackDmg", (AttackOffset));
			anim.speed = 1;
			anim.Play("Attack");
		}
	}

	/// <summary>
	/// Damage lands only if the enemy is still in Atack when this runs, so a delayed hit is dropped
	/// if the enemy was stunned, retreated or died first. A null or dead mercenary sends the enemy
	/// back to walking at the player.
	/// </summary>
	void AttackDmg()
	{
		if(AI == EnemyAI.Atack)
		{
			if(TargetEnum == Target.MERCENARY)
			{
				if(gameController.MercenaryHired == null || gameController.MercenaryHired.HP <= 0)
				{
					TargetEnum = Target.PLAYER;
					target = GameObject.FindGameObjectWithTag("Player");
					moveto = target.transform.position;
					AI = EnemyAI.Walk;
				}
				else
					gameController.MercenaryHired.Hit(DMG);
			}
			else
				Player.Hit(DMG);
		}
	}

	void Idle(Vector3 target)
	{
		target.y = gameObject.transform.position.y;
		Vector3 targetPostition = target - transform.position;
		if( targetPostition != Vector3.zero)
		{
			Quaternion targetRotation = Quaternion.LookRotation(target - transform.position);
			transform.rotation = targetRotation;
		}
		anim.Play("Idle");
	}

	/// <summary>
	/// The enemy blinks, its armor removes ARMOR percent of the damage unless the player has
	/// armor-piercing bullets, and a blood effect spawns within 8 units of the player. For example,
	/// 50 damage against 20 armor removes 10 and deals 40. The Dying and HP checks make death start
	/// only once.
	/// </summary>
	public void Hit(Vector3 pos, float dmg)
	{
		if(AI != EnemyAI.Dying && HP > 0)
		{
			StartCoroutine("Blink");

			if (!gameController.playercontroller.ARMOR_PIERCING_BULLET)
				dmg -= (dmg * ARMOR /100f);

			HP -= dmg;
			if (Vector3.Distance(transform.position, gameController.playercontroller.transform.position) < 8f)
			{
				Instantiate(SmallBlood, pos, transform.rotation);	
			}
			else
			{
				Instantiate(particle, pos, transform.rotation);
			}
			
			if(HP <= 0)
			{
				AI = EnemyAI.Dying;
				StartCoroutine(Dead());
			}
		}
	}
	/// <summary>
	/// Works like the positional Hit, but the effect spawns at BodyShotPlaceHolder and is skipped
	/// when that is unset. Explode uses this overload on nearby enemies.
	/// </summary>
	public void Hit(float dmg)
	{
		if(AI != EnemyAI.Dying && HP > 0)
		{
			StartCoroutine("Blink");

			if (!gameController.playercontroller.ARMOR_PIERCING_BULLET)
				dmg -= (dmg * ARMOR /100f);

			HP -= dmg;

			if (BodyShotPlaceHolder != null)
			{
				if (Vector3.Distance(transform.position, gameController.playercontroller.transform.position) < 8f)
				{
					Instantiate(SmallBlood, BodyShotPlaceHolder.transform.position, transform.rotation);	
				}
				else
				{
					Instantiate(particle, BodyShotPlaceHolder.transform.position, transform.rotation);
				}
				
			}
			
			if(HP <= 0 && AI != EnemyAI.Dying)
			{
				AI = EnemyAI.Dying;
				StartCoroutine(Dead());
			}
		}
	}
	Vector3 _pos;
	float _dmg;
	public GameObject BodyShotPlaceHolder;
	/// <summary>
	/// The hit is stored in fields and replayed after time seconds, so a second call before then
	/// overwrites the stored hit.
	/// </summary>
	public void HeadShot(Vector3 pos, float dmg, float time)
	{
		_pos = pos;
		_dmg = dmg;
		Invoke("HeadShot", time);
	}

	void HeadShot()
	{
		HeadShot(_pos, _dmg);
	}

	public GameObject HeadShotPlaceHolder;
	/// <summary>
	/// Head shots ignore armor, always add the head-shot effect, and end in the head-shot death.
	/// Blink runs even on a dying enemy.
	/// </summary>
	public void HeadShot(Vector3 pos, float dmg)
	{
		StartCoroutine("Blink");
		if(AI != EnemyAI.Dying)
		{
			HP -= dmg;
			if (Vector3.Distance(transform.position, gameController.playercontroller.transform.position) < 8f)
			{
				Instantiate(SmallBlood, pos, transform.rotation);	
			}
			else
			{
				Instantiate(particle, pos, gameObject.transform.rotation);
			}
			Instantiate(HeadShotParticle, pos, gameObject.transform.rotation);
			if(HP <= 0)
			{
				AI = EnemyAI.Dying;
				StartCoroutine(HeadShotDead());
			}
		}
	}

	public void HeadShot(float dmg)
	{
		StartCoroutine("Blink");
		if(AI != EnemyAI.Dying)
		{
			HP -= dmg;

			if (HeadShotPlaceHolder != null)
			{
				Instantiate(HeadShotParticle, HeadShotPlaceHolder.transform.position, gameObject.transform.rotation);
			}

			if(HP <= 0)
			{
				AI = EnemyAI.Dying;
				StartCoroutine(HeadShotDead());
			}
		}
	}

	public void InstaKill()
	{
		// A random delay of 0 to 0.4 s spreads out deaths when many enemies are killed at once.
		Invoke("InstaKill2", Random.Range(0f, 0.4f));
	}

	void InstaKill2()
	{
		if(AI != EnemyAI.Dying)
		{
			HP = 0;
			AI = EnemyAI.Dying;
			StartCoroutine("Dead");
		}
	}
	
	public void Fatal(Vector3 pos)
	{
		StartCoroutine("Blink");
		if(AI != EnemyAI.Dying)
		{
			// HP is forced to 0, so the check below always succeeds and death follows.
			HP = 0;

			Instantiate(FatalParticle, pos, transform.rotation);
			if(HP <= 0)
			{
				AI = EnemyAI.Dying;
				StartCoroutine("Dead");
			}
		}
	}

	public void Kill()
	{
		if(AI != EnemyAI.Dying)
		{
			HP = 0;
			AI = EnemyAI.Dying;
			StartCoroutine("Dead");
		}
	}

	/// <summary>
	/// Retreat lasts 5 s and then falls back to Walk; dying enemies ignore both steps.
	/// </summary>
	public void Retreat()
	{
		if(AI != EnemyAI.Dying)
		{
			AI = EnemyAI.Retreat;
			Invoke("StopRetreat", 5f);
		}
	}

	void StopRetreat()
	{
		if(AI != EnemyAI.Dying)
			AI = EnemyAI.Walk;
	}

	/// <summary>
	/// Flashes white with _Amount 3 for three frames, fades from red to dark red over four frames,
	/// then restores MaterialColor and _Amount 1.
	/// </summary>
	IEnumerator Blink()
	{
		renderer.material.color = Color.white;
		renderer.material.SetFloat("_Amount", 3f);
		yield return null;
		yield return null;
		yield return null;

		renderer.material.color = new Color(1f, 0f, 0f);
		yield return null;

		renderer.material.color = new Color(0.75f, 0f, 0f);
		yield return null;

		renderer.material.color = new Color(0.5f, 0f, 0f);
		yield return null;
		
		renderer.material.color = new Color(0.25f, 0f, 0f);
		yield return null;

		renderer.material.color = MaterialColor;
		renderer.material.SetFloat("_Amount", 1f);
	}

	/// <summary>
	/// Waits one frame first. Rewards are skipped if dissolve is already set, so an enemy whose
	/// dissolve was started earlier gives no kill, EXP or coins. Kamikaze enemies explode; the
	/// others play the death animation, switch to the dissolve shader, and are removed from the
	/// wave count and destroyed after 2 s.
	/// </summary>
	IEnumerator Dead()
	{
		yield return null;

		if(!dissolve)
		{
			gameController.EnemyKilled += 1;
			Global.Exp += EXP;
			VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), CashForKill);
		}

		if(AttackAnim == "Kamikaze")
		{
			gameObject.GetComponent<KamikazeController>().Explosion();
			AI = EnemyAI.Dying;
			StartCoroutine(Explode());
			
		}
		else if(!dissolve)
		{
			PlayDyingAudio();

			anim.speed = 1;
			anim.Play("CriticalDying");
			// The larger offset matters only where SetOnGround still runs each frame, which is
			// EnemyT4.
			if(OffsetOnGround > 0.2f)
				OffsetOnGround = 1.6f;

			if(dissolveShader != null)
			{
	            renderer.material.shader = dissolveShader;
    	        renderer.material.SetColor("_DissolveEmissionColor", dissolveEmissionColor);   
				renderer.material.SetFloat("_DissolveEmissionThickness", -0.05f);
				renderer.material.SetTexture("_DissolveTex", dissolvePattern);
				// A random texture offset keeps dissolving enemies from sharing the same pattern.
				renderer.material.SetTextureOffset("_DissolveTex", new Vector2(Random.Range(1f, 10f), Random.Range(1f, 10f)));
				
				sliceAmount += Time.deltaTime * dissolveSpeed;
				dissolve = true;
				DebugDisolve();
			}
			
			yield return new WaitForSeconds(1);
			
			dissolve = true;
			yield return new WaitForSeconds(1);
			if(wavemanager != null)
				wavemanager.EnemyOnMap--;
			GameObject.Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// Follows the same reward and dissolve steps as Dead, without the one-frame wait or the
	/// Kamikaze branch, and plays HeadShotDead.
	/// </summary>
	IEnumerator HeadShotDead()
	{
		if(!dissolve)
		{
			gameController.EnemyKilled += 1;
			Global.Exp += EXP;
			VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), CashForKill);
		}

		gameObject.transform.Rotate(0, 0, 0);

		anim.speed = 1;
		anim.Play("HeadShotDead");
		PlayDyingAudio();

		if(OffsetOnGround > 0.2f)
			OffsetOnGround = 1.6f;
			
		if(dissolveShader != null)
		{
	        renderer.material.shader = dissolveShader;
	        renderer.material.SetColor("_DissolveEmissionColor", dissolveEmissionColor);   
			renderer.material.SetFloat("_DissolveEmissionThickness", -0.05f);
			renderer.material.SetTexture("_DissolveTex", dissolvePattern);
			renderer.material.SetTextureOffset("_DissolveTex", new Vector2(Random.Range(1f, 10f), Random.Range(1f, 10f)));
			
			sliceAmount += Time.deltaTime * dissolveSpeed;
			dissolve = true;
			DebugDisolve();
		}
		
		yield return new WaitForSeconds(1);
		
		dissolve = true;
		yield return new WaitForSeconds(1);
		if(wavemanager != null)
			wavemanager.EnemyOnMap--;
		GameObject.Destroy(gameObject);
	}
	
	/// <summary>
	/// Damages every listed enemy within 5 units by DMG through Hit, so their armor applies. This
	/// enemy is already Dying, so its own Hit ignores the blast. It is destroyed after 4 s.
	/// </summary>
	IEnumerator Explode()
	{
		PlayDyingAudio();
		for(int i=0; i < gameController.wavemanager.EnemysOnMap.Length ; i++)
		{
			if(gameController.wavemanager.EnemysOnMap[i] != null && 5f > Vector3.Distance(gameController.wavemanager.EnemysOnMap[i].transform.position, transform.position))
			{
				gameController.wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().Hit(DMG);
			}
		}
		
		yield return new WaitForSeconds(4);
		
		if(wavemanager != null)
			wavemanager.EnemyOnMap--;
		GameObject.Destroy(gameObject);
	}
	
	/// <summary>
	/// Starting the dissolve here also sets dissolve, so a later Dead or HeadShotDead pays no
	/// reward.
	/// </summary>
	public void StartDissolveAnim()
	{
		if(dissolveShader != null)
		{
	        renderer.material.shader = dissolveShader;
	        renderer.material.SetColor("_DissolveEmissionColor", dissolveEmissionColor);   
			renderer.material.SetFloat("_DissolveEmissionThickness", -0.05f);
			renderer.material.SetTexture("_DissolveTex", dissolvePattern);
			renderer.material.SetTextureOffset("_DissolveTex", new Vector2(Random.Range(1f, 10f), Random.Range(1f, 10f)));
			
			sliceAmount += Time.deltaTime * dissolveSpeed;
			DebugDisolve();
			dissolve = true;
		}
	}

	/// <summary>
	/// Entering Atack plays one of two idle clips at random. Enemies that are already attacking,
	/// dying or retreating are left alone.
	/// </summary>
	void SwitchAItoAttack()
	{
		if(AI != EnemyAI.Atack && AI != EnemyAI.Dying && AI != EnemyAI.Retreat)
		{
			RandIdle();
			AI = EnemyAI.Atack;
		}
	}

	void RandIdle()
	{
		int value = Random.Range(0, 2);
		if(value == 0)
			anim.Play("Idle");
		else if(value == 1)
			anim.Play("Calm_idle");
	}

	void SwitchAItoWalk()
	{
		if(AI != EnemyAI.Dying && AI != EnemyAI.Retreat)
		{
			AI = EnemyAI.WalkZ;
		}
	}

	void SwitchAItoStop()
	{
		if(AI != EnemyAI.Dying)
		{
			AI = EnemyAI.Stop;
		}
	}

	void SwitchAItoDying()
	{
		AI = EnemyAI.Dying;
	}

	/// <summary>
	/// The first stun saves the current state and plays Stun; stuns that land while already Hited
	/// add 1 s to HitedTime instead. The particle spawns at the prefab's own position.
	/// </summary>
	public void StartStun()
	{
		if(AI != EnemyAI.Dying)
		{
			GameObject.Instantiate(StunParticle);
			if(AI != EnemyAI.Hited)
			{
				anim.Play("Stun");
				TempAIForHited = AI;
				AI = EnemyAI.Hited;
			}
			else
			HitedTime += 1;
		}
	}

	/// <summary>
	/// Stats come from per-type and per-color tables plus a mission bonus; the bonus table depends
	/// on whether the mode is KillBoss. WalkZ enemies get 1.5 times TIMETOTARGET for their longer
	/// path. Cash is doubled first and then raised by the mercenary's percent; for example, 16
	/// becomes 32, and with SkillPower 25 it becomes 40.
	/// </summary>
	public void EnemysStatsInit()
    {
        MAXHP = EnemysData.GetEnemyHP(enemysNormalType, EnemyColor);
        if (MissionData.GameModeToRun == GameModeEnum.KillBoss)
            MAXHP += BossMissionsData.GetMissionHPBonus(gameController.Mission);
        else
            MAXHP += MissionData.GetMissionHPBonus(gameController.Mission);
        HP = MAXHP;        
        ATACKDELAY = EnemysData.GetEnemyATACKDEALAY(enemysNormalType, EnemyColor);
        TimeToAttack = ATACKDELAY;

        TIMETOTARGET = EnemysData.GetEnemySPD(enemysNormalType, EnemyColor);
        if (MissionData.GameModeToRun == GameModeEnum.KillBoss)
            TIMETOTARGET += BossMissionsData.GetMissionSPDBonus(gameController.Mission);
        else
            TIMETOTARGET += MissionData.GetMissionSPDBonus(gameController.Mission);
        if (AI == EnemyAI.WalkZ)
            TIMETOTARGET *= 1.5f;


        CashForKill = EnemysData.GetEnemySilverForKill(enemysNormalType, EnemyColor);
        if (gameController.playercontroller.DOUBLE_CASH)
            CashForKill = CashForKill * 2;
        if (gameController.MercenaryHired != null && gameController.MercenaryHired.mercenaryEnumSkill == MercenaryEnumSkill.EXTRA_CASH)
            CashForKill += (int)(CashForKill * gameController.MercenaryHired.SkillPower / 100f);

        EXP = EnemysData.GetEnemyEXP(enemysNormalType, EnemyColor);
        if (gameController.playercontroller.DOUBLE_EXPERIENCE)
            EXP = EXP * 2;

        DMG = EnemysData.GetEnemyDMG(enemysNormalType, EnemyColor);
        if (MissionData.GameModeToRun == GameModeEnum.KillBoss)
            DMG += BossMissionsData.GetMissionDMGBonus(gameController.Mission);
        else
            DMG += MissionData.GetMissionDMGBonus(gameController.Mission);

        ARMOR = EnemysData.GetEnemyARMOR(enemysNormalType, EnemyColor);
    }

	public void DebugDisolve()
	{
		// Power is sin(0.9) × sliceAmount, about 0.783 × sliceAmount.
		renderer.material.SetFloat("_DissolvePower", Mathf.Sin(0.9f)*sliceAmount);
	}
}

/// <summary>
/// Serializable, so arrays of these can be edited in the inspector through atackAnim.
/// </summary>
[System.Serializable]
public class AtackAnim{
	public string Name;
	public float animScale = 1;
	public float TIMETOATTACK = 1;
	public float time = 1;
}
