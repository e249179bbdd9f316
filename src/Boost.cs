/*
 * Serializable description of one boost, with helpers that change its stored amount and show its
 * lock state and count on optional scene objects.
 */
using UnityEngine;
using System;

[Serializable]
public class Boost {
    public string name;
    public int ID;
	public BoostEnum BoostEnum;
	public Sprite  BoostTexture;
	public GameObject Count;
	public GameObject Image;
	public int PriceGold;
	public int LvToUnlock;

	/// <summary>
	/// Writes a per-ID unlock flag, but GetLock decides by level and not by this flag, so the call
	/// only refreshes the tint.
	/// </summary>
	public void Unlock()
	{
		PlayerPrefs.SetInt("BoostLock"+ID.ToString(), 1);
		GetLock ();
	}

	public void AddBoosts(int count)
	{
		Global.AddBoostAmount (BoostEnum, count);
	}

	public void BuyInfi()
	{
		Global.SetBoostAmountICloude (BoostEnum, -1);
	}

	/// <summary>
	/// Returns true and dims Image to half alpha while the level is below LvToUnlock; with no Image
	/// it returns false whatever the level.
	/// </summary>
	public bool GetLock()
	{
		if(Image != null)
		{
			if (LvToUnlock > Global.Lvl)
			{
				Image.GetComponent<Renderer> ().material.SetColor ("_Color", new Color (1f, 1f, 1f, 0.5f));
				return true;
			}
			else
			{
				Image.GetComponent<Renderer> ().material.SetColor ("_Color", Color.white);
				return false;
			}
		}
		return false;
	}

	public int GetCount()
	{
		int count;

		// These three boosts are read through the ICloude getter. A count of -1, which BuyInfi
		// stores, shows Count with its text unchanged; 0 hides it; 3 shows "x3".
		if(BoostEnum == BoostEnum.ARMOR_PIERCING_BULLET || BoostEnum == BoostEnum.INFINITE_BULLETS || BoostEnum == BoostEnum.NO_RELOAD)
		{
			count = Global.GetBoostAmountICloude(BoostEnum);
		}
		else
		{
			count = Global.GetBoostAmount(BoostEnum);
		}
		

		if (Count != null)
		{
			if(count == 0)
			{
				Count.SetActive (false);
			}
			else if (count <= -1) 
			{
				Count.SetActive (true);
			}
			else if(count > 0)
			{
				Count.SetActive (true);
				Count.GetComponent<TextMesh> ().text = "x" + count.ToString();
			}
		}
		return count;
	}
}
