using UnityEngine;

/// <summary>
/// Places enemies at its own position and blocks new spawns for SpawnTime afterwards.
/// </summary>
public class ZombieSpawner : MonoBehaviour 
{
    public float SpawnTime;

    private float LockTime;

	private void Start () 
    {
        // Hides the spawner's own mesh during play.
        this.GetComponent<Renderer>().enabled = false;
	}
	
	private void Update () 
    {
        // Counts down the lock that Spawn sets. IsReady turns true at zero or below.
        if (LockTime > 0)
            LockTime -= Time.deltaTime;
	
	}

    /// <summary>
    /// Picks an enemy colour from weighted odds for the current mission. Boss missions read
    /// BossMissionsData and the others read MissionData. Both need an EnemyController on the enemy.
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

            // Integer Range excludes the max, so r runs from 1 to the total weight. Each colour
            // owns a slice as wide as its weight.
            int r = UnityEngine.Random.Range(1, rand + 1);

            // Example: Normal 50, Green 30, rest 20. r = 60 is over 50, leaving 10, which is ≤ 30,
            // so Green. If all weights are 0, r is 1, nothing matches, and the enemy keeps its
            // prefab colour.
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
    /// Picks movement in two stages: normal or special first, then a move within that group, each
    /// by weight.
    /// </summary>
    private GameObject RandAI(GameObject e)
    {
        float elen = 0;
        if (MissionData.GameModeToRun == GameModeEnum.KillBoss)
        {
            elen += BossMissionAIData.GetAINormalMoveChance(MissionData.MissionToRun);
            elen += BossMissionAIData.GetAISpecialMoveChance(MissionData.MissionToRun);

            // Float Range includes both ends. A draw above the normal weight selects a special
            // move. For example, normal 70 and special 30 over 0 to 100 gives 70% normal.
            float maxruler = UnityEngine.Random.Range(0, elen);

            if (maxruler > BossMissionAIData.GetAINormalMoveChance(MissionData.MissionToRun))
            {
                elen = 0;
                elen += BossMissionAIData.GetAIThrowChance(MissionData.MissionToRun);
                elen += BossMissionAIData.GetAIJump1Chance(MissionData.MissionToRun);
                elen += BossMissionAIData.GetAIJump2Chance(MissionData.MissionToRun);
                elen += BossMissionAIData.GetAIJump3Chance(MissionData.MissionToRun);

                maxruler = UnityEngine.Random.Range(0, elen);

                // The boss branch checks jumps before throw. Each move still gets weight / total
                // of the range.
                if (maxruler <= BossMissionAIData.GetAIJump1Chance(MissionData.MissionToRun)) { e.GetComponent<EnemyController>().AI = EnemyAI.Jump; e.GetComponent<EnemyController>().JumpToTarget = 1; return e; }
                // Each miss subtracts the slice it just tested, so the next check measures from
                // the start of its own slice.
                maxruler -= BossMissionAIData.GetAIJump1Chance(MissionData.MissionToRun);

                if (maxruler <= BossMissionAIData.GetAIJump2Chance(MissionData.MissionToRun)) { e.GetComponent<EnemyController>().AI = EnemyAI.Jump; e.GetComponent<EnemyController>().JumpToTarget = 2; return e; }
                maxruler -= BossMissionAIData.GetAIJump2Chance(MissionData.MissionToRun);

                if (maxruler <= BossMissionAIData.GetAIJump3Chance(MissionData.MissionToRun)) { e.GetComponent<EnemyController>().AI = EnemyAI.Jump; e.GetComponent<EnemyController>().JumpToTarget = 3; return e; }
                maxruler -= BossMissionAIData.GetAIJump3Chance(MissionData.MissionToRun);

                if (maxruler <= BossMissionAIData.GetAIThrowChance(MissionData.MissionToRun)) { e.GetComponent<EnemyController>().AI = EnemyAI.Throw; return e; }
                maxruler -= BossMissionAIData.GetAIThrowChance(MissionData.MissionToRun);

            }
            else
            {
                elen = 0;
                elen += BossMissionAIData.GetAIWalkChance(MissionData.MissionToRun);
                elen += BossMissionAIData.GetAIWalkZChance(MissionData.MissionToRun);

                maxruler = UnityEngine.Random.Range(0, elen);

                // In boss missions every draw past the Walk slice becomes WalkZ.
                if (maxruler <= BossMissionAIData.GetAIWalkChance(MissionData.MissionToRun)) { e.GetComponent<EnemyController>().AI = EnemyAI.Walk; return e; }
                else { e.GetComponent<EnemyController>().AI = EnemyAI.WalkZ; return e; }
            }
        }
        else
        {
            elen += AIData.GetAINormalMoveChance(MissionData.MissionToRun);
            elen += AIData.GetAISpecialMoveChance(MissionData.MissionToRun);

            float maxruler = UnityEngine.Random.Range(0, elen);

            if (maxruler > AIData.GetAINormalMoveChance(MissionData.MissionToRun))
            {
                elen = 0;
                elen += AIData.GetAIThrowChance(MissionData.MissionToRun);
                elen += AIData.GetAIJump1Chance(MissionData.MissionToRun);
                elen += AIData.GetAIJump2Chance(MissionData.MissionToRun);
                elen += AIData.GetAIJump3Chance(MissionData.MissionToRun);

                maxruler = UnityEngine.Random.Range(0, elen);

                // Here throw is checked first. If no check matches, the enemy keeps its prefab AI.
                if (maxruler <= AIData.GetAIThrowChance(MissionData.MissionToRun)) { e.GetComponent<EnemyController>().AI = EnemyAI.Throw; return e; }
                maxruler -= AIData.GetAIThrowChance(MissionData.MissionToRun);

                if (maxruler <= AIData.GetAIJump1Chance(MissionData.MissionToRun)) { e.GetComponent<EnemyController>().AI = EnemyAI.Jump; e.GetComponent<EnemyController>().JumpToTarget = 1; return e; }
                maxruler -= AIData.GetAIJump1Chance(MissionData.MissionToRun);

                if (maxruler <= AIData.GetAIJump2Chance(MissionData.MissionToRun)) { e.GetComponent<EnemyController>().AI = EnemyAI.Jump; e.GetComponent<EnemyController>().JumpToTarget = 2; return e; }
                maxruler -= AIData.GetAIJump2Chance(MissionData.MissionToRun);

                if (maxruler <= AIData.GetAIJump3Chance(MissionData.MissionToRun)) { e.GetComponent<EnemyController>().AI = EnemyAI.Jump; e.GetComponent<EnemyController>().JumpToTarget = 3; return e; }
                maxruler -= AIData.GetAIJump3Chance(MissionData.MissionToRun);
            }
            else
            {
                elen = 0;
                elen += AIData.GetAIWalkChance(MissionData.MissionToRun);
                elen += AIData.GetAIWalkZChance(MissionData.MissionToRun);

                maxruler = UnityEngine.Random.Range(0, elen);

                if (maxruler <= AIData.GetAIWalkChance(MissionData.MissionToRun)) { e.GetComponent<EnemyController>().AI = EnemyAI.Walk; return e; }
                maxruler -= AIData.GetAIWalkChance(MissionData.MissionToRun);

                if (maxruler <= AIData.GetAIWalkZChance(MissionData.MissionToRun)) { e.GetComponent<EnemyController>().AI = EnemyAI.WalkZ; return e; }
                maxruler -= AIData.GetAIWalkZChance(MissionData.MissionToRun);
            }
        }
        return e;
    }

    /// <summary>
    /// The lock starts at spawn time. The colour is set before the AI, and both are changed on the
    /// spawned copy.
    /// </summary>
    public GameObject Spawn(GameObject enemy)
    {
        GameObject go = Instantiate(enemy, this.gameObject.transform.position, this.gameObject.transform.rotation) as GameObject;
        // Callers should check IsReady first, since Spawn itself never refuses.
        LockTime = SpawnTime;

        go = RandColor(go);
        return RandAI(go);
    }

    public bool IsReady()
    {
        return LockTime <= 0;
    }
}
