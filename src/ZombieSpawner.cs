/*
 * Spawns enemies at this marker's position and rotation and hides the marker's own renderer at
 * start. Spawn instantiates the prefab, restarts the cooldown from SpawnTime, then rolls the
 * enemy's color and AI from weighted per-mission tables: the boss tables when the game mode is
 * KillBoss, the regular mission tables otherwise. Update counts the cooldown down, and IsReady
 * reports when it has run out. Spawn does not check the cooldown itself, so callers that want it
 * must ask IsReady first. The prefab must carry an EnemyController, which both rolls write to.
 */
using UnityEngine;

public class ZombieSpawner : MonoBehaviour 
{
    public float SpawnTime;

    /// <summary>
    /// Seconds left before IsReady turns true; it starts at 0, so a fresh spawner is ready at once.
    /// </summary>
    private float LockTime;

	private void Start () 
    {
        // Needs a Renderer on this object; once it is hidden, only the transform is used, as the
        // spawn point.
        this.GetComponent<Renderer>().enabled = false;
	}
	
	private void Update () 
    {
        // Counting stops once the value reaches zero or below; a small negative remainder still
        // reads as ready.
        if (LockTime > 0)
            LockTime -= Time.deltaTime;
	
	}

    /// <summary>
    /// Picks one of five colors with a chance in proportion to its integer weight for the mission.
    /// The weights are summed, and r is drawn from 1 to the sum inclusive; the int Random.Range
    /// excludes its maximum, hence the +1. Each color in turn either claims r or subtracts its
    /// weight from it. Example: with weights 50, 20, 10, 10, 10 and r 65, 65 exceeds 50 and leaves
    /// 15, and 15 ≤ 20 picks Green. If no color claims r, the prefab's color is kept.
    /// </summary>
    private GameObject RandColor(GameObject e)
    {
        int rand = 0;
        if (MissionData.GameModeToRun == GameModeEnum.KillBoss)
        {
            rand += BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Normal);
            rand += BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Green);
            rand += BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Yellow);
            rand += BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Violet);
            rand += BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Red);

            int r = UnityEngine.Random.Range(1, rand + 1);

            if (r <= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Normal)) { e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Normal; return e; }
            r -= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Normal);

            if (r <= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Green)) { e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Green; return e; }
            r -= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Green);

            if (r <= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Yellow)) { e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Yellow; return e; }
            r -= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Yellow);

            if (r <= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Violet)) { e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Violet; return e; }
            r -= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Violet);

            if (r <= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Red)) { e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Red; return e; }
            r -= BossMissionsData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Red);
        }
        else
        {
            rand += MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Normal);
            rand += MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Green);
            rand += MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Yellow);
            rand += MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Violet);
            rand += MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Red);

            int r = UnityEngine.Random.Range(1, rand + 1);

            if (r <= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Normal)) { e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Normal; return e; }
            r -= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Normal);

            if (r <= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Green)) { e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Green; return e; }
            r -= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Green);

            if (r <= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Yellow)) { e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Yellow; return e; }
            r -= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Yellow);

            if (r <= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Violet)) { e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Violet; return e; }
            r -= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Violet);

            if (r <= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Red)) { e.GetComponent<EnemyController>().EnemyColor = EnemyColorEnum.Red; return e; }
            r -= MissionData.GetColorChance(MissionData.MissionToRun, EnemyColorEnum.Red);
        }

        return e;
    }

    /// <summary>
    /// Chooses a behavior in two rolls. The first float roll, over the normal plus special move
    /// weights, picks the group: a roll above the normal weight means special, so a roll exactly at
    /// the boundary counts as normal. The second roll splits the chosen group by its own weights:
    /// each option claims the roll when it is at or below its weight and passes on the rest.
    /// Example: throw 10, jump1 5, jump2 5, jump3 10 and a roll of 17: 17 &gt; 10 leaves 7, 7 &gt;
    /// 5 leaves 2, and 2 ≤ 5 gives Jump with JumpToTarget 2.
    /// </summary>
    private GameObject RandAI(GameObject e)
    {
        float totalChance = 0;
        if (MissionData.GameModeToRun == GameModeEnum.KillBoss)
        {
            totalChance += BossMissionAIData.GetAINormalMoveChance(MissionData.MissionToRun);
            totalChance += BossMissionAIData.GetAISpecialMoveChance(MissionData.MissionToRun);

            // The float Random.Range includes both ends, so a roll can equal the total.
            float roll = UnityEngine.Random.Range(0, totalChance);

            if (roll > BossMissionAIData.GetAINormalMoveChance(MissionData.MissionToRun))
            {
                totalChance = 0;
                totalChance += BossMissionAIData.GetAIThrowChance(MissionData.MissionToRun);
                totalChance += BossMissionAIData.GetAIJump1Chance(MissionData.MissionToRun);
                totalChance += BossMissionAIData.GetAIJump2Chance(MissionData.MissionToRun);
                totalChance += BossMissionAIData.GetAIJump3Chance(MissionData.MissionToRun);

                roll = UnityEngine.Random.Range(0, totalChance);

                // The boss tables test the jumps before throw, unlike the regular tables; this
                // order changes which roll maps to which move, not each move's share.
                if (roll <= BossMissionAIData.GetAIJump1Chance(MissionData.MissionToRun)) { e.GetComponent<EnemyController>().AI = EnemyAI.Jump; e.GetComponent<EnemyController>().JumpToTarget = 1; return e; }
                roll -= BossMissionAIData.GetAIJump1Chance(MissionData.MissionToRun);

                if (roll <= BossMissionAIData.GetAIJump2Chance(MissionData.MissionToRun)) { e.GetComponent<EnemyController>().AI = EnemyAI.Jump; e.GetComponent<EnemyController>().JumpToTarget = 2; return e; }
                roll -= BossMissionAIData.GetAIJump2Chance(MissionData.MissionToRun);

                if (roll <= BossMissionAIData.GetAIJump3Chance(MissionData.MissionToRun)) { e.GetComponent<EnemyController>().AI = EnemyAI.Jump; e.GetComponent<EnemyController>().JumpToTarget = 3; return e; }
                roll -= BossMissionAIData.GetAIJump3Chance(MissionData.MissionToRun);

                if (roll <= BossMissionAIData.GetAIThrowChance(MissionData.MissionToRun)) { e.GetComponent<EnemyController>().AI = EnemyAI.Throw; return e; }
                roll -= BossMissionAIData.GetAIThrowChance(MissionData.MissionToRun);

            }
            else
            {
                totalChance = 0;
                totalChance += BossMissionAIData.GetAIWalkChance(MissionData.MissionToRun);
                totalChance += BossMissionAIData.GetAIWalkZChance(MissionData.MissionToRun);

                roll = UnityEngine.Random.Range(0, totalChance);

                // Here WalkZ takes any roll above the walk weight, so the boss normal group always
                // yields a move.
                if (roll <= BossMissionAIData.GetAIWalkChance(MissionData.MissionToRun)) { e.GetComponent<EnemyController>().AI = EnemyAI.Walk; return e; }
                else { e.GetComponent<EnemyController>().AI = EnemyAI.WalkZ; return e; }
            }
        }
        else
        {
            totalChance += AIData.GetAINormalMoveChance(MissionData.MissionToRun);
            totalChance += AIData.GetAISpecialMoveChance(MissionData.MissionToRun);

            float roll = UnityEngine.Random.Range(0, totalChance);

            if (roll > AIData.GetAINormalMoveChance(MissionData.MissionToRun))
            {
                totalChance = 0;
                totalChance += AIData.GetAIThrowChance(MissionData.MissionToRun);
                totalChance += AIData.GetAIJump1Chance(MissionData.MissionToRun);
                totalChance += AIData.GetAIJump2Chance(MissionData.MissionToRun);
                totalChance += AIData.GetAIJump3Chance(MissionData.MissionToRun);

                roll = UnityEngine.Random.Range(0, totalChance);

                if (roll <= AIData.GetAIThrowChance(MissionData.MissionToRun)) { e.GetComponent<EnemyController>().AI = EnemyAI.Throw; return e; }
                roll -= AIData.GetAIThrowChance(MissionData.MissionToRun);

                if (roll <= AIData.GetAIJump1Chance(MissionData.MissionToRun)) { e.GetComponent<EnemyController>().AI = EnemyAI.Jump; e.GetComponent<EnemyController>().JumpToTarget = 1; return e; }
                roll -= AIData.GetAIJump1Chance(MissionData.MissionToRun);

                if (roll <= AIData.GetAIJump2Chance(MissionData.MissionToRun)) { e.GetComponent<EnemyController>().AI = EnemyAI.Jump; e.GetComponent<EnemyController>().JumpToTarget = 2; return e; }
                roll -= AIData.GetAIJump2Chance(MissionData.MissionToRun);

                if (roll <= AIData.GetAIJump3Chance(MissionData.MissionToRun)) { e.GetComponent<EnemyController>().AI = EnemyAI.Jump; e.GetComponent<EnemyController>().JumpToTarget = 3; return e; }
                roll -= AIData.GetAIJump3Chance(MissionData.MissionToRun);
            }
            else
            {
                totalChance = 0;
                totalChance += AIData.GetAIWalkChance(MissionData.MissionToRun);
                totalChance += AIData.GetAIWalkZChance(MissionData.MissionToRun);

                roll = UnityEngine.Random.Range(0, totalChance);

                if (roll <= AIData.GetAIWalkChance(MissionData.MissionToRun)) { e.GetComponent<EnemyController>().AI = EnemyAI.Walk; return e; }
                roll -= AIData.GetAIWalkChance(MissionData.MissionToRun);

                if (roll <= AIData.GetAIWalkZChance(MissionData.MissionToRun)) { e.GetComponent<EnemyController>().AI = EnemyAI.WalkZ; return e; }
                roll -= AIData.GetAIWalkZChance(MissionData.MissionToRun);
            }
        }
        // Reached only when no option claims the roll; the prefab's own AI and JumpToTarget are
        // kept.
        return e;
    }

    /// <summary>
    /// Color is rolled before AI, and both write to the new instance, never to the prefab passed
    /// in.
    /// </summary>
    public GameObject Spawn(GameObject enemy)
    {
        GameObject go = Instantiate(enemy, this.gameObject.transform.position, this.gameObject.transform.rotation);
        // The cooldown restarts on every Spawn call, even one made while IsReady is false.
        LockTime = SpawnTime;

        go = RandColor(go);
        return RandAI(go);
    }

    public bool IsReady()
    {
        return LockTime <= 0;
    }
}
