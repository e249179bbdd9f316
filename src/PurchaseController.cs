/*
 * Activates one of three purchase offers and marks it in PlayerPrefs. Start picks the offer from
 * MissionData.MissionToRun modulo 3. Init instead picks a random offer not yet marked, and once
 * all three are marked it clears the marks and picks again.
 */
using UnityEngine;

public class PurchaseController : MonoBehaviour {

    public GameObject Purchase1;
    public GameObject Purchase2;
    public GameObject Purchase3;

    // Use this for initialization
    void Start()
    {
        // For example, mission 5 gives 5 % 3 = 2 and shows Purchase3; a negative value gives a
        // negative remainder that TurnOn matches to no offer, though it still saves.
        TurnOn(MissionData.MissionToRun % 3);

    }

    void Init() {
        int rnd = Random.Range(0, 3);
        // Keys are numbered from one, so index 2 reads Purchase3; the next two checks try the
        // following offers in turn, wrapping around.
        if (PlayerPrefs.GetInt("Purchase" + ((rnd % 3) + 1).ToString(), 0) != 1)
        {
            TurnOn(rnd % 3);

        }
        else
        {

            if (PlayerPrefs.GetInt("Purchase" + (((rnd+1) % 3) + 1).ToString(), 0) != 1)
            {
                TurnOn((rnd + 1) % 3);

            } else
            {
                if (PlayerPrefs.GetInt("Purchase" + (((rnd+2) % 3) + 1).ToString(), 0) != 1)
                {
                    TurnOn((rnd + 2) % 3);

                } else
                {
                    Clear();
                    // After Clear every key is 0, so the repeated call succeeds on its first
                    // check.
                    Init();
                }
            }
        }

    }

    void TurnOn(int i) {

        switch (i)
        {
            case 0:
                PlayerPrefs.SetInt("Purchase1", 1);
                Purchase1.SetActive(true);
                break;
            case 1:
                PlayerPrefs.SetInt("Purchase2", 1);
                Purchase2.SetActive(true);
                break;
                
            case 2:
                PlayerPrefs.SetInt("Purchase3", 1);
                Purchase3.SetActive(true);
                break;
        }

        PlayerPrefs.Save();


    }

    void Clear() {

        PlayerPrefs.SetInt("Purchase1", 0);
        PlayerPrefs.SetInt("Purchase2", 0);
        PlayerPrefs.SetInt("Purchase3", 0);

        PlayerPrefs.Save();
    }
}
