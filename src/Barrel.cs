/*
 * A shootable barrel that, when Shot, kills every enemy within Range outright and then replaces
 * itself with an explosion.
 */
using UnityEngine;

public class Barrel : MonoBehaviour, IShootingDown
{

    public GameController gameController;
    public GameObject ExplodePrefab;
    public float Range;
    public float DMG;
    float dist;


    // Use this for initialization
    void Start()
    {
        transform.eulerAngles = new Vector3(-90, 0, 0);

    }

    public void Shot(float dmg)
    {
        for (int i = 0; i < gameController.wavemanager.EnemysOnMap.Length; i++)
        {
            // Null slots are skipped, and the null check is repeated before use, so a stale dist
            // from an earlier enemy never decides a kill.
            if (gameController.wavemanager.EnemysOnMap[i] != null)
                dist = Vector3.Distance(transform.position, gameController.wavemanager.EnemysOnMap[i].transform.position);
            if (gameController.wavemanager.EnemysOnMap[i] != null && dist < Range)
            {
                gameController.wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().InstaKill();
            }
        }

        // The explosion spawns at the barrel's pose before the barrel is destroyed.
        Instantiate(ExplodePrefab, gameObject.transform.position, gameObject.transform.rotation);
        Destroy(gameObject);

    }
}
