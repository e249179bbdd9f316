/*
 * Static PlayerPrefs helpers for the boost equipped in each slot and for slot unlock flags.
 */
using UnityEngine;

public class BoostData : MonoBehaviour
{
    public static void SetBoostEquiped(BoostEnum boostenum,int boostslot)
    {
        PlayerPrefs.SetInt("Boost"+boostslot.ToString(), (int)boostenum);


        PlayerPrefs.Save();
    }

    public static BoostEnum GetBoostEquiped(int boostslot)
    {
		// A slot never written reads as 0 cast to BoostEnum.
		return (BoostEnum)PlayerPrefs.GetInt("Boost"+boostslot.ToString(),0);

    }

	public static bool GetBoostSlotUnlocked(int id)
	{
		// Slot 0 is always unlocked; other slots need a stored flag of exactly 1.
		if(id == 0)
		{
			return true;
		}
		else
		{
			return (PlayerPrefs.GetInt("BoostSlotUnlock"+id.ToString(),0)) == 1;
		}

	}


	public static void BoostSlotUnlock(int id)
	{
		PlayerPrefs.SetInt("BoostSlotUnlock"+id.ToString(), 1);
		PlayerPrefs.Save();
	}
}
