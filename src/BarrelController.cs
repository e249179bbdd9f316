/*
 * Places one barrel at a random placeholder at start and registers it with the game controller so
 * it can be shot.
 */
using UnityEngine;

public class BarrelController : MonoBehaviour
{

    public GameController gameController;
    public GameObject BarrelPrefabPetrol;
    public GameObject BarrelPrefabAcid;
    public GameObject[] BarrelPlaceHolders;

    void Start()
    {
        SpawnBarrel();
    }

    private void SpawnBarrel()
    {
        int i = Random.Range(0, BarrelPlaceHolders.Length);
        GameObject g;

        // Range(0, 3) returns 0, 1 or 2, so a barrel is acid one time in three and petrol
        // otherwise.
        if (Random.Range(0, 3) == 0)
        {
            g = Instantiate(BarrelPrefabAcid, BarrelPlaceHolders[i].transform.position, BarrelPlaceHolders[i].transform.rotation);

        }
        else
        {
            g = Instantiate(BarrelPrefabPetrol, BarrelPlaceHolders[i].transform.position, BarrelPlaceHolders[i].transform.rotation);
        }

        // Both prefabs need a Barrel component; it gets the controller, which Shot uses to reach
        // the enemies.
        Barrel barrel = g.GetComponent<Barrel>();
        barrel.gameController = gameController;
        gameController.AddShootingDownObjects(g);
    }
}
