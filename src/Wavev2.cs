/*
 * Builds one wave of enemy prefabs by weighted random choice and hands them out in order. A
 * constructor fills Enemys by calling RandEnemy once per slot. Each draw sums nine tier weights
 * for the mission, taken from BossMissionsData when the stored game mode is KillBoss and from
 * MissionData otherwise, then maps a roll onto the matching slot of WaveManagerv2.Instance.Enemys.
 * Gamemode must be set before the first draw because it picks the weight table. TakeEnemy is then
 * called repeatedly, and EnemysCounter records how far the wave has been consumed.
 */
using UnityEngine;


/// <summary>
/// Serializable, so Unity stores the public Enemys array with the object; the private counter and
/// game mode are not serialized by Unity and start at their default values.
/// </summary>
[System.Serializable]
public class Wavev2
{
    /// <summary>
    /// Prefabs of this wave in spawn order; a slot is null when its draw matched no tier.
    /// </summary>
    public GameObject[] Enemys;

    /// <summary>
    /// Index of the next entry TakeEnemy returns; it only grows and nothing in this class resets
    /// it, so each entry is handed out at most once.
    /// </summary>
    private int EnemysCounter;

    /// <summary>
    /// Selects which weight table the draws use; it is read on every call to RandEnemy and
    /// RandAlertEnemy.
    /// </summary>
    private GameModeEnum Gamemode;

    /// <summary>
    /// Creates a wave of the given size; for example, enemys 5 gives five independent draws for the
    /// mission, and a negative size makes the array allocation throw OverflowException.
    /// </summary>
    public Wavev2(int enemys, int mission, GameModeEnum gamemode)
    {
        // Set before the loop because RandEnemy branches on Gamemode; moved after it, every draw
        // would use the table picked by the field's default value.
        this.Gamemode = gamemode;
        Enemys = new GameObject[enemys];
        for (int i = 0; i < Enemys.Length; i++)
        {
            Enemys[i] = RandEnemy(mission);
        }

    }

    /// <summary>
    /// Builds the wave the same way as the first constructor, drawing each slot with RandEnemy.
    /// </summary>
    public Wavev2(int enemys, int mission, bool alert, GameModeEnum gamemode)
    {

        this.Gamemode = gamemode;
        Enemys = new GameObject[enemys];
        for (int i = 0; i < Enemys.Length; i++)
        {
            Enemys[i] = RandEnemy(mission);
        }

    }

    /// <summary>
    /// Draws one prefab from the same weighted tiers as RandEnemy: the weights are summed, a roll
    /// in 1..sumProb is taken, and each tier's weight is subtracted until the roll fits; tier n
    /// maps to Enemys[n-1] on the wave manager.
    /// </summary>
    public GameObject RandAlertEnemy(int mission)
    {
        int sumProb = 0;
        if (Gamemode == GameModeEnum.KillBoss)
        {
            sumProb += BossMissionsData.GetT1Chance(mission);
            sumProb += BossMissionsData.GetT2Chance(mission);
            sumProb += BossMissionsData.GetT3Chance(mission);
            sumProb += BossMissionsData.GetT4Chance(mission);
            sumProb += BossMissionsData.GetT5Chance(mission);
            sumProb += BossMissionsData.GetT6Chance(mission);
            sumProb += BossMissionsData.GetT7Chance(mission);
            sumProb += BossMissionsData.GetT8Chance(mission);
            sumProb += BossMissionsData.GetT9Chance(mission);
            // Random.Range with int arguments excludes the upper bound, hence sumProb + 1; with
            // weights 50, 30 and 20 and the rest 0, the roll is 1..100.
            int randPosition = UnityEngine.Random.Range(1, sumProb + 1);
            // Walks the tiers in order with weights 50, 30 and 20. A roll of 50 picks Enemys[0]. A
            // roll of 65 exceeds 50, becomes 15, and picks Enemys[1]. A roll of 81 becomes 31,
            // then 1, and picks Enemys[2].
            if (randPosition <= BossMissionsData.GetT1Chance(mission)) return WaveManagerv2.Instance.Enemys[0];
            randPosition = randPosition - BossMissionsData.GetT1Chance(mission);
            if (randPosition <= BossMissionsData.GetT2Chance(mission)) return WaveManagerv2.Instance.Enemys[1];
            randPosition = randPosition - BossMissionsData.GetT2Chance(mission);
            if (randPosition <= BossMissionsData.GetT3Chance(mission)) return WaveManagerv2.Instance.Enemys[2];
            randPosition = randPosition - BossMissionsData.GetT3Chance(mission);
            if (randPosition <= BossMissionsData.GetT4Chance(mission)) return WaveManagerv2.Instance.Enemys[3];
            randPosition = randPosition - BossMissionsData.GetT4Chance(mission);
            if (randPosition <= BossMissionsData.GetT5Chance(mission)) return WaveManagerv2.Instance.Enemys[4];
            randPosition = randPosition - BossMissionsData.GetT5Chance(mission);
            if (randPosition <= BossMissionsData.GetT6Chance(mission)) return WaveManagerv2.Instance.Enemys[5];
            randPosition = randPosition - BossMissionsData.GetT6Chance(mission);
            if (randPosition <= BossMissionsData.GetT7Chance(mission)) return WaveManagerv2.Instance.Enemys[6];
            randPosition = randPosition - BossMissionsData.GetT7Chance(mission);
            if (randPosition <= BossMissionsData.GetT8Chance(mission)) return WaveManagerv2.Instance.Enemys[7];
            randPosition = randPosition - BossMissionsData.GetT8Chance(mission);
            if (randPosition <= BossMissionsData.GetT9Chance(mission)) return WaveManagerv2.Instance.Enemys[8];
        }
        else
        {
            // Modes other than KillBoss use MissionData weights; the walk below matches the boss
            // branch.
            sumProb += MissionData.GetT1Chance(mission);
            sumProb += MissionData.GetT2Chance(mission);
            sumProb += MissionData.GetT3Chance(mission);
            sumProb += MissionData.GetT4Chance(mission);
            sumProb += MissionData.GetT5Chance(mission);
            sumProb += MissionData.GetT6Chance(mission);
            sumProb += MissionData.GetT7Chance(mission);
            sumProb += MissionData.GetT8Chance(mission);
            sumProb += MissionData.GetT9Chance(mission);
            int randPosition = UnityEngine.Random.Range(1, sumProb + 1);
            if (randPosition <= MissionData.GetT1Chance(mission)) return WaveManagerv2.Instance.Enemys[0];
            randPosition = randPosition - MissionData.GetT1Chance(mission);
            if (randPosition <= MissionData.GetT2Chance(mission)) return WaveManagerv2.Instance.Enemys[1];
            randPosition = randPosition - MissionData.GetT2Chance(mission);
            if (randPosition <= MissionData.GetT3Chance(mission)) return WaveManagerv2.Instance.Enemys[2];
            randPosition = randPosition - MissionData.GetT3Chance(mission);
            if (randPosition <= MissionData.GetT4Chance(mission)) return WaveManagerv2.Instance.Enemys[3];
            randPosition = randPosition - MissionData.GetT4Chance(mission);
            if (randPosition <= MissionData.GetT5Chance(mission)) return WaveManagerv2.Instance.Enemys[4];
            randPosition = randPosition - MissionData.GetT5Chance(mission);
            if (randPosition <= MissionData.GetT6Chance(mission)) return WaveManagerv2.Instance.Enemys[5];
            randPosition = randPosition - MissionData.GetT6Chance(mission);
            if (randPosition <= MissionData.GetT7Chance(mission)) return WaveManagerv2.Instance.Enemys[6];
            randPosition = randPosition - MissionData.GetT7Chance(mission);
            if (randPosition <= MissionData.GetT8Chance(mission)) return WaveManagerv2.Instance.Enemys[7];
            randPosition = randPosition - MissionData.GetT8Chance(mission);
            if (randPosition <= MissionData.GetT9Chance(mission)) return WaveManagerv2.Instance.Enemys[8];
        }
        // Reached only when the roll passes every tier.
        return null;
    }

 

    /// <summary>
    /// Performs the per-slot draw used by both constructors, with the same table choice and tier
    /// walk as RandAlertEnemy; go stays null and is returned when no tier matches.
    /// </summary>
    public GameObject RandEnemy(int mission)
    {
        GameObject go = null;
        int sumProb = 0;
        if (Gamemode == GameModeEnum.KillBoss)
        {
            // Each getter is called again during the walk, so a weight must return the same value
            // for the same mission within one draw, or the roll and the tiers disagree.
            sumProb += BossMissionsData.GetT1Chance(mission);
            sumProb += BossMissionsData.GetT2Chance(mission);
            sumProb += BossMissionsData.GetT3Chance(mission);
            sumProb += BossMissionsData.GetT4Chance(mission);
            sumProb += BossMissionsData.GetT5Chance(mission);
            sumProb += BossMissionsData.GetT6Chance(mission);
            sumProb += BossMissionsData.GetT7Chance(mission);
            sumProb += BossMissionsData.GetT8Chance(mission);
            sumProb += BossMissionsData.GetT9Chance(mission);
            // The walk returns as soon as the remaining roll is within a tier's weight, so a roll
            // equal to the running total of T1..Tn picks tier n, not tier n+1.
            int randPosition = UnityEngine.Random.Range(1, sumProb + 1);
            if (randPosition <= BossMissionsData.GetT1Chance(mission)) return WaveManagerv2.Instance.Enemys[0];
            randPosition = randPosition - BossMissionsData.GetT1Chance(mission);
            if (randPosition <= BossMissionsData.GetT2Chance(mission)) return WaveManagerv2.Instance.Enemys[1];
            randPosition = randPosition - BossMissionsData.GetT2Chance(mission);
            if (randPosition <= BossMissionsData.GetT3Chance(mission)) return WaveManagerv2.Instance.Enemys[2];
            randPosition = randPosition - BossMissionsData.GetT3Chance(mission);
            if (randPosition <= BossMissionsData.GetT4Chance(mission)) return WaveManagerv2.Instance.Enemys[3];
            randPosition = randPosition - BossMissionsData.GetT4Chance(mission);
            if (randPosition <= BossMissionsData.GetT5Chance(mission)) return WaveManagerv2.Instance.Enemys[4];
            randPosition = randPosition - BossMissionsData.GetT5Chance(mission);
            if (randPosition <= BossMissionsData.GetT6Chance(mission)) return WaveManagerv2.Instance.Enemys[5];
            randPosition = randPosition - BossMissionsData.GetT6Chance(mission);
            if (randPosition <= BossMissionsData.GetT7Chance(mission)) return WaveManagerv2.Instance.Enemys[6];
            randPosition = randPosition - BossMissionsData.GetT7Chance(mission);
            if (randPosition <= BossMissionsData.GetT8Chance(mission)) return WaveManagerv2.Instance.Enemys[7];
            randPosition = randPosition - BossMissionsData.GetT8Chance(mission);
            if (randPosition <= BossMissionsData.GetT9Chance(mission)) return WaveManagerv2.Instance.Enemys[8];
            randPosition = randPosition - BossMissionsData.GetT9Chance(mission);

        }
        else
        {

            // Same sums over MissionData, for every mode other than KillBoss.
            sumProb += MissionData.GetT1Chance(mission);
            sumProb += MissionData.GetT2Chance(mission);
            sumProb += MissionData.GetT3Chance(mission);
            sumProb += MissionData.GetT4Chance(mission);
            sumProb += MissionData.GetT5Chance(mission);
            sumProb += MissionData.GetT6Chance(mission);
            sumProb += MissionData.GetT7Chance(mission);
            sumProb += MissionData.GetT8Chance(mission);
            sumProb += MissionData.GetT9Chance(mission);
            int randPosition = UnityEngine.Random.Range(1, sumProb + 1);

            if (randPosition <= MissionData.GetT1Chance(mission)) return WaveManagerv2.Instance.Enemys[0];
            randPosition = randPosition - MissionData.GetT1Chance(mission);
            if (randPosition <= MissionData.GetT2Chance(mission)) return WaveManagerv2.Instance.Enemys[1];
            randPosition = randPosition - MissionData.GetT2Chance(mission);
            if (randPosition <= MissionData.GetT3Chance(mission)) return WaveManagerv2.Instance.Enemys[2];
            randPosition = randPosition - MissionData.GetT3Chance(mission);
            if (randPosition <= MissionData.GetT4Chance(mission)) return WaveManagerv2.Instance.Enemys[3];
            randPosition = randPosition - MissionData.GetT4Chance(mission);
            if (randPosition <= MissionData.GetT5Chance(mission)) return WaveManagerv2.Instance.Enemys[4];
            randPosition = randPosition - MissionData.GetT5Chance(mission);
            if (randPosition <= MissionData.GetT6Chance(mission)) return WaveManagerv2.Instance.Enemys[5];
            randPosition = randPosition - MissionData.GetT6Chance(mission);
            if (randPosition <= MissionData.GetT7Chance(mission)) return WaveManagerv2.Instance.Enemys[6];
            randPosition = randPosition - MissionData.GetT7Chance(mission);
            if (randPosition <= MissionData.GetT8Chance(mission)) return WaveManagerv2.Instance.Enemys[7];
            randPosition = randPosition - MissionData.GetT8Chance(mission);
            if (randPosition <= MissionData.GetT9Chance(mission)) return WaveManagerv2.Instance.Enemys[8];

        }
        
        return go;
    }
    /// <summary>
    /// Returns the next prefab in array order and advances the counter, and returns null once every
    /// entry is taken; null also comes back for a slot whose draw matched no tier, so null alone
    /// does not prove the wave is over.
    /// </summary>
    public GameObject TakeEnemy()
    {
        GameObject selected = null;
        if (EnemysCounter < Enemys.Length)
        {
            selected = Enemys[EnemysCounter];
            EnemysCounter++;
        }
        return selected;

    }

}
