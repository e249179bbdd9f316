/*
 * Drives a boss enemy that cycles through a list of moves, takes damage from shots, and pays out
 * rewards when it dies. Start loads the stats and move list for the current mission from BossData
 * and BossMovesData, finds the player and surfaces by tag, and snaps the boss to the ground. Each
 * frame Update switches the Immune flag on a timer, refreshes the HP bar, and runs the move at
 * AIRotation[RotationIndex]. Jumps, attacks and throws each start a timed sequence that ends in
 * NextAiRotation, which advances the index and wraps it. Damage calls lower HP; the call that
 * takes it to zero or below sets AI to Dying and starts a death coroutine, which destroys the
 * object three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossController : MonoBehaviour, IShootingDown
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
    public GameObject HeadShotParticle;
    public GameObject FatalParticle;
    public GameObject particle;
    public GameObject HPBar;
    public GameObject HPBarBG;
    public Collider Ground;
    public Collider Railroad;
    public Animator anim;

    private float distance;

    /// <summary>
    /// Only the Dying value is checked here. Once it is set, Update stops starting moves, and every
    /// damage and kill path stops lowering HP and starting death coroutines.
    /// </summary>
    public BossAI AI;
    /// <summary>
    /// Ordered move list that LoadBossStats replaces in Start. Update indexes it with RotationIndex
    /// every frame, so it must hold at least one entry.
    /// </summary>
    public BossAI[] AIRotation;
    private int RotationIndex;
    private Vector3 moveoffset = Vector3.zero;
    private Vector3 moveto;

    public GameObject ThrowObject;
    public GameObject ThrowPosition;

    /// <summary>
    /// Height curve sampled with input 0 to 1 over the jump's 0.5 s travel; its value is multiplied
    /// by 6 and added to the starting height.
    /// </summary>
    public AnimationCurve loop;
    public float DistanceToJump;
    public Vector3 TargetToJump;
    private float DistanceToChangeAI;
    public EnemyColorEnum EnemyColor;
    /// <summary>
    /// Color that Blink restores when a flash ends; Update rewrites it every frame, to white while
    /// immune and red while vulnerable.
    /// </summary>
    private Color MaterialColor;
    /// <summary>
    /// Seconds spent in the current immune or vulnerable phase; reset to zero at every switch.
    /// </summary>
    private float time;
    public AudioSource[] Sounds;
    /// <summary>
    /// Set when a jump starts and cleared by JumpAnim, so Jump* calls during the 3.28 s sequence do
    /// nothing.
    /// </summary>
    private bool JumpIsLocked;
    public GameObject BodyShotPlaceHolder;
    /// <summary>
    /// Arguments held for the delayed HeadShot, because Invoke can only call a method with no
    /// parameters. A second delayed call overwrites the first one's values.
    /// </summary>
    Vector3 _pos;
    float _dmg;
    public GameObject HeadShotPlaceHolder;

    float AtackRange = 5.0f;
    /// <summary>
    /// Delay in seconds between starting the attack animation and dealing the damage.
    /// </summary>
    float AtackOffset = 1.26f;
    /// <summary>
    /// Lets the Atack step fire only once per rotation step; NextAiRotation sets it back to true.
    /// </summary>
    bool AttackShot = true;
    bool ThrowIsLocked;
    /// <summary>
    /// Countdown before Throw is tried; reset to 0.5 after each try.
    /// </summary>
    float TimeToThrow = 0.5f;

    public int JumpToTarget = 3;
    /// <summary>
    /// Countdown shared by all four move steps. Each step tries its jump every 0.5 s, and
    /// JumpIsLocked turns the tries into no-ops until the jump ends.
    /// </summary>
    float TimeToJump = 0.5f;

    public string walkAnim = "Run";
    public float AnimWalkScale = 1.0f;
    public string DyingAnimation = "CriticalDying";
    /// <summary>
    /// These defaults are overwritten by LoadBossStats when Start runs.
    /// </summary>
    public float MAXHP = 100;
    public float HP = 100;
    public int DMG = 1;
    public float SPEED = 1;
    public int EXP = 2;
    public int ARMOR = 33;
    public int CashForKill = 16;
    public int CashForHeadShot = 1;
    /// <summary>
    /// Lengths in seconds of the immune and vulnerable phases, compared against time in Update;
    /// both are reloaded from BossData.
    /// </summary>
    public int ImmuneTime = 5;
    public int HitTime = 5;
    /// <summary>
    /// Starts true, so the boss begins in its immune phase.
    /// </summary>
    public bool Immune = true;

    /// <summary>
    /// Stats load first. Each looked-up tag must match an object, because every result is
    /// dereferenced straight away.
    /// </summary>
    void Start()
    {
        LoadBossStats();
        target = GameObject.FindGameObjectWithTag("Player");
        targettoview = GameObject.FindGameObjectWithTag("TargetToView");
        Player = target.GetComponent<PlayerController>();
        gameController = Player.gamecontroller;
        Ground = GameObject.FindGameObjectWithTag("Ground").GetComponent<Collider>();
        Railroad = GameObject.FindGameObjectWithTag("Railroad").GetComponent<Collider>();
        // Needs Ground and Railroad, which are assigned just above.
        SetOnGround();
        moveto = target.transform.position;
        distance = Vector3.Distance(moveto, gameObject.transform.position);
        FacetoTarget();
    }

    /// <summary>
    /// Tints the material and records the tint as the color Blink returns to; Normal records white
    /// and leaves the material unchanged.
    /// </summary>
    void InitStatsByColor()
    {
        switch(EnemyColor)
        {
            case EnemyColorEnum.Normal:
                MaterialColor = new Color(1.0f, 1.0f, 1.0f);
                break;
            case EnemyColorEnum.Green:
                renderer.material.color = new Color(0.15f, 1.0f, 0.0f);
                MaterialColor = new Color(0.15f, 1.0f, 0.0f);
                break;
            case EnemyColorEnum.Yellow:
                renderer.material.color = new Color(1.0f, 1.0f, 0.0f);
                MaterialColor = new Color(1.0f, 1.0f, 0.0f);
                break;
            case EnemyColorEnum.Violet:
                renderer.material.color = new Color(1.0f, 0.0f, 1.0f);
                MaterialColor = new Color(1.0f, 0.0f, 1.0f);
                break;
            case EnemyColorEnum.Red:
                renderer.material.color = new Color(1.0f, 0.0f, 0.0f);
                MaterialColor = new Color(1.0f, 0.0f, 0.0f);
                break;
        }
    }

    void Update()
    {
        if (Immune)
        {
            renderer.material.color = new Color(1.0f, 1.0f, 1.0f);
            MaterialColor = new Color(1.0f, 1.0f, 1.0f);
        }
        else
        {
            renderer.material.color = new Color(1.0f, 0.0f, 0.0f);
            MaterialColor = new Color(1.0f, 0.0f, 0.0f);
        }

        UpdataHPBar();

        // Phase timer. With ImmuneTime 5 and HitTime 3, the boss is immune for about 5 s,
        // vulnerable for 3 s, then immune again.
        time += Time.deltaTime;
        if (Immune)
        {
            if (ImmuneTime <= time)
            {
                time = 0.0f;
                Immune = false;
            }
        }
        else
        {
            if (HitTime <= time)
            {
                time = 0.0f;
                Immune = true;
            }
        }

        // No new moves start once Dying is set, but a jump or throw sequence that is already
        // running plays out its timing.
        if (target != null && AI != BossAI.Dying)
        {
            // The switch reads the move list, not AI, so the current step is whatever AIRotation
            // holds at RotationIndex.
            switch (AIRotation[RotationIndex])
            {
                case BossAI.MoveToPlayer:
                    TimeToJump -= Time.deltaTime;
                    if (TimeToJump < 0.0f)
                    {
                        JumpToPlayer();
                        TimeToJump = 0.5f;
                    }
                    break;

                case BossAI.MoveFromPlayer:
                    TimeToJump -= Time.deltaTime;
                    if (TimeToJump < 0.0f)
                    {
                        JumpFromPlayer();
                        TimeToJump = 0.5f;
                    }
                    break;

                case BossAI.MoveLeft:
                    TimeToJump -= Time.deltaTime;
                    if (TimeToJump < 0.0f)
                    {
                        JumpLeft();
                        TimeToJump = 0.5f;
                    }
                    break;

                case BossAI.MoveRight:
                    TimeToJump -= Time.deltaTime;
                    if (TimeToJump < 0.0f)
                    {
                        JumpRight();
                        TimeToJump = 0.5f;
                    }
                    break;

                // Runs once per step; AtackDmg advances the rotation AtackOffset seconds later.
                case BossAI.Atack:
                    if (AttackShot)
                    {
                        AttackShot = false;
                        AtackPoint(target.transform.position);
                    }
                    break;

                case BossAI.Throw:
                    anim.speed = 1.0f;
                    TimeToThrow -= Time.deltaTime;
                    if (TimeToThrow < 0.0f)
                    {
                        Throw();
                        TimeToThrow = 0.5f;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Jumps toward whatever TargetToJump and DistanceToJump already hold, without setting them
    /// first.
    /// </summary>
    void Jump()
    {
        if (!JumpIsLocked)
        {
            JumpIsLocked = true;
            StartCoroutine("JumpAnim");
            StartCoroutine("JumpPos");
        }
    }

    /// <summary>
    /// Aims 4 units lower on z than the player, at height 0. For example, a player at (2,1,10)
    /// gives a target of (2,0,6).
    /// </summary>
    void JumpToPlayer()
    {
        if (!JumpIsLocked)
        {
            TargetToJump = Player.transform.position;
            TargetToJump.z -= 4.0f;
            TargetToJump.y = 0.0f;

            DistanceToJump = Vector3.Distance(transform.position, TargetToJump);

            JumpIsLocked = true;
            StartCoroutine("JumpAnim");
            StartCoroutine("JumpPos");
        }
    }

    /// <summary>
    /// Aims 17 units lower on z than the player, at height 0. For example, a player z of 10 gives a
    /// target z of -7.
    /// </summary>
    void JumpFromPlayer()
    {
        if (!JumpIsLocked)
        {
            TargetToJump = Player.transform.position;
            TargetToJump.z -= 17.0f;
            TargetToJump.y = 0.0f;

            DistanceToJump = Vector3.Distance(transform.position, TargetToJump);

            JumpIsLocked = true;
            StartCoroutine("JumpAnim");
            StartCoroutine("JumpPos");
        }
    }

    /// <summary>
    /// Aims 3 units along +x from the boss itself, at height 0. DistanceToJump is exactly 3 only
    /// when the boss already stands at y 0.
    /// </summary>
    void JumpRight()
    {
        if (!JumpIsLocked)
        {
            TargetToJump = transform.position;
            TargetToJump.x += 3.0f;
            TargetToJump.y = 0.0f;

            DistanceToJump = Vector3.Distance(transform.position, TargetToJump);

            JumpIsLocked = true;
            StartCoroutine("JumpAnim");
            StartCoroutine("JumpPos");
        }
    }

    /// <summary>
    /// Mirror of JumpRight: 3 units along -x from the boss's own position.
    /// </summary>
    void JumpLeft()
    {
        if (!JumpIsLocked)
        {
            TargetToJump = transform.position;
            TargetToJump.x -= 3.0f;
            TargetToJump.y = 0.0f;

            DistanceToJump = Vector3.Distance(transform.position, TargetToJump);

            JumpIsLocked = true;
            StartCoroutine("JumpAnim");
            StartCoroutine("JumpPos");
        }
    }

    /// <summary>
    /// Times the whole jump. After 1.45 s it plays the animation at speed 1.1 for 0.43 s, then
    /// after 1.4 s more (3.28 s in all) it releases the lock and moves to the next step.
    /// </summary>
    IEnumerator JumpAnim()
    {
        anim.Play("Jump");
        yield return new WaitForSeconds(1.45f);
        anim.speed = 1.1f;
        yield return new WaitForSeconds(0.43f);
        anim.speed = 1.0f;
        yield return new WaitForSeconds(1.4f);
        JumpIsLocked = false;
        NextAiRotation();
    }

    /// <summary>
    /// Runs alongside JumpAnim. It waits 1.25 s, then for about 0.5 s moves toward TargetToJump
    /// while setting the height from the curve.
    /// </summary>
    IEnumerator JumpPos()
    {
        // The height is taken relative to the start, and SetOnGround in NextAiRotation can later
        // snap the boss back onto a surface.
        float oryginalY = transform.position.y;
        yield return new WaitForSeconds(1.25f);

        float time = 0.0f;
        while (time <= 0.5f)
        {
            time += Time.deltaTime;
            // The speed DistanceToJump / 0.5 covers the jump distance in the 0.5 s window.
            transform.position += (DistanceToJump / 0.5f * Time.deltaTime * (TargetToJump - transform.position).normalized);
            transform.position = new Vector3(transform.position.x, (oryginalY + (loop.Evaluate(time / 0.5f) * 6)), transform.position.z);
            yield return null;
        }
    }

    /// <summary>
    /// Resets the per-step state, grounds the boss, and advances the index. With 4 moves, index 3
    /// becomes 4 and wraps to 0.
    /// </summary>
    void NextAiRotation()
    {
        AttackShot = true;
        DistanceToChangeAI = 0;
        RotationIndex++;
        SetOnGround();
        if (RotationIndex >= AIRotation.Length)
            RotationIndex = 0;
    }

    /// <summary>
    /// Clamps HP at 0 and hides the background once HP drops to zero or below. The bar's width
    /// follows the HP fraction and its x offset grows as HP falls: at 25 of 100 HP the x scale is
    /// 0.005 and the offset is 1.48*75/100 = 1.11. Both bars take the player's rotation.
    /// </summary>
    private void UpdataHPBar()
    {
        if (HP <= 0)
        {
            HP = 0;
            HPBarBG.SetActive(false);
        }

        if (HPBar != null)
        {
            HPBar.transform.localScale = new Vector3(HP / MAXHP * 0.02f, 0.01f, 0.0f);
            HPBar.transform.localPosition = new Vector3(1.48f * (MAXHP - HP) / MAXHP, HPBar.transform.localPosition.y, HPBar.transform.localPosition.z);

            Vector3 relativeHP = (targettoview.transform.position - HPBar.transform.position);
            if (relativeHP != Vector3.zero)
            {
                Quaternion targetlookat = Player.transform.rotation;
                HPBar.transform.rotation = targetlookat;
                HPBarBG.transform.rotation = targetlookat;
            }
        }
    }


    /// <summary>
    /// Turns the boss to look straight at the player, pitch included. It is skipped when both are
    /// at the same point, where LookRotation has no direction.
    /// </summary>
    void FacetoTarget()
    {
        Vector3 relativePos = target.transform.position - transform.position;

        if (relativePos != Vector3.zero)
        {
            Vector3 targetDir = target.transform.position - transform.position;
            Quaternion targetlookat = Quaternion.LookRotation(targetDir);

            transform.rotation = targetlookat;
        }
    }


    /// <summary>
    /// Casts down from 2 units above the boss for up to 5 units, so it finds a surface between 2
    /// units above and 3 below. The railroad takes priority over the ground, and if neither is hit
    /// the boss keeps its position.
    /// </summary>
    void SetOnGround()
    {
        Vector3 pos = gameObject.transform.position;
        pos.y += 2.0f;
        Ray ray = new Ray(pos, Vector3.down);
        RaycastHit rayhit;
        if (Railroad != null && Railroad.Raycast(ray, out rayhit, 5.0f))
        {
            Vector3 hp = rayhit.point;
            transform.position = hp;
        }
        else if (Ground.Raycast(ray, out rayhit, 5.0f))
        {
            Vector3 hp = rayhit.point;
            transform.position = hp;
        }
    }

    /// <summary>
    /// Plays the attack animation and schedules AtackDmg by name AtackOffset (1.26) seconds later.
    /// </summary>
    void AtackPoint(Vector3 target)
    {
        target.y = gameObject.transform.position.y;

        Invoke("AtackDmg", AtackOffset);
        anim.speed = 1.0f;
        anim.Play("Attack2");
    }

    /// <summary>
    /// The player takes damage only if the boss has not started dying in the meantime; the rotation
    /// advances either way.
    /// </summary>
    void AtackDmg()
    {
        if (AI != BossAI.Dying)
            Player.Hit(DMG);
        NextAiRotation();
    }


    /// <summary>
    /// Turns in the horizontal plane only, because the target's height is matched to the boss's,
    /// then plays Idle on layers 0 and 1.
    /// </summary>
    void Idle(Vector3 target)
    {
        target.y = gameObject.transform.position.y;

        Vector3 relativePos = target - transform.position;

        if (relativePos != Vector3.zero)
        {
            Quaternion targetlookat = Quaternion.LookRotation(target - transform.position);
            transform.rotation = targetlookat;
        }

        anim.Play("Idle", 0);
        anim.Play("Idle", 1);
    }


    /// <summary>
    /// Ignored entirely while immune. Otherwise it flashes, subtracts dmg and spawns the hit
    /// particle at pos, and the hit that takes HP to zero or below starts Dead.
    /// </summary>
    public void Hit(Vector3 pos, float dmg)
    {
        if (!Immune)
        {
            StartCoroutine("Blink");
            if (AI != BossAI.Dying)
            {
                HP -= dmg;
                Instantiate(particle, pos, transform.rotation);
                if (HP <= 0)
                {
                    AI = BossAI.Dying;
                    StartCoroutine("Dead");
                }
            }
        }
    }

    /// <summary>
    /// Unlike the positional overload, this one skips the Immune check. The particle appears at
    /// BodyShotPlaceHolder only when that is set.
    /// </summary>
    public void Hit(float dmg)
    {
        StartCoroutine("Blink");
        if (AI != BossAI.Dying)
        {
            HP -= dmg;
            if (BodyShotPlaceHolder != null)
            {
                Instantiate(particle, BodyShotPlaceHolder.transform.position, transform.rotation);
            }
            if (HP <= 0)
            {
                AI = BossAI.Dying;
                StartCoroutine("Dead");
            }
        }
    }

    /// <summary>
    /// Stores the arguments and runs the positional headshot after time seconds.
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

    /// <summary>
    /// While not immune, it counts the headshot in gameController even if the boss is already
    /// dying; a killing headshot starts HeadShotDead.
    /// </summary>
    public void HeadShot(Vector3 pos, float dmg)
    {
        if (!Immune)
        {
            gameController.Headshots++;
            StartCoroutine("Blink");
            if (AI != BossAI.Dying)
            {
                HP -= dmg;
                Instantiate(HeadShotParticle, pos, gameObject.transform.rotation);
                if (HP <= 0)
                {
                    AI = BossAI.Dying;
                    StartCoroutine("HeadShotDead");
                }
            }
        }
    }

    /// <summary>
    /// Skips both the Immune check and the headshot count.
    /// </summary>
    public void HeadShot(float dmg)
    {
        StartCoroutine("Blink");

        if (AI != BossAI.Dying)
        {
            HP -= dmg;
            if (HeadShotPlaceHolder != null)
            {
                Instantiate(HeadShotParticle, HeadShotPlaceHolder.transform.position, gameObject.transform.rotation);
            }
            if (HP <= 0)
            {
                AI = BossAI.Dying;
                StartCoroutine("HeadShotDead");
            }
        }
    }
    
    /// <summary>
    /// A boss already dying is left to its running Dead, so the rewards are paid once.
    /// </summary>
    public void InstaKill()
    {
        if (AI != BossAI.Dying)
        {
            HP = 0.0f;
            AI = BossAI.Dying;
            StartCoroutine("Dead");
        }
    }

    /// <summary>
    /// Same as InstaKill: sets HP to 0 and starts Dead, at most once.
    /// </summary>
    public void Kill()
    {
        if (AI != BossAI.Dying)
        {
            HP = 0.0f;
            AI = BossAI.Dying;
            StartCoroutine("Dead");
        }
    }

    /// <summary>
    /// ThrowIsLocked keeps only one ThrowAnim running, even though Update calls this every 0.5 s
    /// during the step.
    /// </summary>
    void Throw()
    {
        if (!ThrowIsLocked)
        {
            ThrowIsLocked = true;
            StartCoroutine("ThrowAnim");
        }
    }

    /// <summary>
    /// Spawns the projectile 1.15 s into the animation, passes it the boss's DMG and registers it
    /// with gameController. Three seconds later it advances the rotation and unlocks.
    /// </summary>
    IEnumerator ThrowAnim()
    {
        anim.Play("Throw");
        yield return new WaitForSeconds(1.15f);
        // A boss that started dying during the wind-up throws nothing.
        if (AI != BossAI.Dying)
        {
            GameObject thrownObject = Instantiate(ThrowObject, ThrowPosition.transform.position, Quaternion.identity);
            thrownObject.GetComponent<ThrowObject>().DMG = this.DMG;
            gameController.AddShootingDownObjects(thrownObject);
        }
        yield return new WaitForSeconds(3.0f);
        NextAiRotation();
        ThrowIsLocked = false;
    }


    /// <summary>
    /// The flash lasts seven frames: white with _Amount 3 for three frames, then red fading from 1
    /// to 0.25 over four frames, then back to MaterialColor with _Amount 1.
    /// </summary>
    IEnumerator Blink()
    {
        renderer.material.color = new Color(1.0f, 1.0f, 1.0f);
        renderer.material.SetFloat("_Amount", 3);
        yield return null;
        yield return null;
        yield return null;
        renderer.material.color = new Color(1.0f, 0.0f, 0.0f);
        yield return null;
        renderer.material.color = new Color(0.75f, 0.0f, 0.0f);
        yield return null;
        renderer.material.color = new Color(0.5f, 0.0f, 0.0f);
        yield return null;
        renderer.material.color = new Color(0.25f, 0.0f, 0.0f);
        yield return null;
        renderer.material.color = MaterialColor;
        renderer.material.SetFloat("_Amount", 1);
    }


    /// <summary>
    /// Rewards are paid as soon as death starts; the wave count drops and the object is destroyed
    /// only after the 3 s animation.
    /// </summary>
    IEnumerator Dead()
    {
        gameController.EnemyKilled++;
        Global.Exp += EXP;
        VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), CashForKill);
        anim.speed = 1.0f;
        anim.Play(DyingAnimation);
        yield return new WaitForSeconds(3.0f);

        if (wavemanager != null)
            wavemanager.EnemyOnMap--;

        Destroy(gameObject);
    }

    /// <summary>
    /// Pays the same rewards as Dead, but plays its death animation on layers 0 and 1.
    /// </summary>
    IEnumerator HeadShotDead()
    {
        gameController.EnemyKilled++;
        Global.Exp += EXP;
        VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), CashForKill);
        gameObject.transform.Rotate(new Vector3(0.0f, 00.0f, 0.0f));
        anim.speed = 1.0f;
        anim.Play("HeadShotDead", 0);
        anim.Play("HeadShotDead", 1);
        yield return new WaitForSeconds(3.0f);

        if (wavemanager != null)
            wavemanager.EnemyOnMap--;

        Destroy(gameObject);
    }

    /// <summary>
    /// Deals DMG to each EnemyController in gameController.wavemanager.EnemysOnMap within 5 units.
    /// After 4 s it lowers this boss's own wavemanager count and destroys itself.
    /// </summary>
    IEnumerator Explode()
    {
        for (int i = 0; i < gameController.wavemanager.EnemysOnMap.Length; i++)
        {
            if ((gameController.wavemanager.EnemysOnMap[i] != null) && (5.0f > Vector3.Distance(gameController.wavemanager.EnemysOnMap[i].transform.position, transform.position)))
            {
                gameController.wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().Hit(DMG);               
            }
        }

        yield return new WaitForSeconds(4.0f);

        if (wavemanager != null)
            wavemanager.EnemyOnMap--;

        Destroy(gameObject);
    }

    /// <summary>
    /// Routes to Hit(float), so damage arriving here ignores Immune.
    /// </summary>
    public void Shot(float dmg)
    {
        Hit(dmg);
    }

    /// <summary>
    /// The mission index serves as the boss ID, so BossData and BossMovesData each need an entry
    /// for every mission that runs a boss.
    /// </summary>
    void LoadBossStats()
    {
        ID = MissionData.MissionToRun;

        MAXHP = BossData.GetBossHP(ID);
        HP = MAXHP;
        ARMOR = BossData.GetBossArmor(ID);
        DMG = BossData.GetBossDMG(ID);
        EXP = BossData.GetBossEXPForKill(ID);
        CashForKill = BossData.GetBossSilverForKill(ID);

        AIRotation = new BossAI[BossMovesData.GetBossMovesAmount(ID)];
        AIRotation = BossMovesData.GetBossMoves(ID);

        ImmuneTime = BossData.GetBossIMMUNE(ID);
        HitTime = BossData.GetBossHIT(ID);
    }

    void PlaySound()
    {
        if ((Sounds != null) && (Sounds.Length > 0))
        {
            // With int arguments Random.Range excludes the maximum, so the index stays within [0,
            // Length).
            int indexToPlay = Random.Range(0, Sounds.Length);

            if (Sounds[indexToPlay] != null)
            {
                Sounds[indexToPlay].Play();
            }
        }
    }
}
