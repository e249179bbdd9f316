/*
 * Spawns one supply crate once every five scene starts, using a counter kept in PlayerPrefs. The
 * reward is a weighted random pick from supplys, and the crate is registered with GameController
 * as shootable.
 */
using UnityEngine;


public class CrateController : MonoBehaviour
{
    public GameController gameController;
    public GameObject CratePrefab;
    public GameObject CratePlaceHolders;
    public Supply[] supplys;

    public static bool CrateInGame = false;

    void Start()
    {
        CrateInGame = false;
        // The default of 5 makes the very first start spawn a crate. The counter then runs 1, 2,
        // 3, 4, 5 and spawns again when it reads 5.
        int count = PlayerPrefs.GetInt("CratesCounter",5);
        if(count<5)
        {
            count++;
            PlayerPrefs.SetInt("CratesCounter",count);
        }
        else
        {
            count = 1;
            PlayerPrefs.SetInt("CratesCounter",count);
            SpawnCrates();
            CrateInGame = true;
        }
    }

    void SpawnCrates() 
    {   
        GameObject instance = Instantiate(CratePrefab, CratePlaceHolders.transform.position, CratePlaceHolders.transform.rotation);
        Supply sup = RandSupply();

        Crate crate = instance.GetComponent<Crate>();
        crate.Reward = sup.Amount;
        crate.itemEnum = sup.itemEnum;
        crate.sprite = sup.sprite;
        crate.gameController = gameController;
        gameController.AddShootingDownObjects(instance);            
    }
           
    Supply RandSupply()
    {
        Supply sup = null;       

        float overallWeight = 0.0f;        

        for (int i = 0; i < supplys.Length; ++i) 
        {
            overallWeight += supplys[i].probability;
        }

        // Weighted pick. With probabilities 1 and 3 the total is 4. A roll of 2.5 passes the first
        // entry (2.5 > 1), drops to 1.5 and selects the second.
        float rd = Random.Range(0, overallWeight);
        for (int i = 0; i < supplys.Length; ++i)
        {
            if (rd <= supplys[i].probability)
            {                
                return supplys[i];
            }
            rd -= supplys[i].probability;
        }
        return sup;
    }  
}
