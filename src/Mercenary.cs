/*
 * Serializable record of one mercenary's name, description, ID, upgrade level, combat stats and
 * skill type.
 */
using UnityEngine;

[System.Serializable]
public class Mercenary
{
	public string Name;
	public string Desc;
	public int ID;
	public int Upgrade;

	public int proficiency;
	public int headshots;
	public int survive;
	public int damage;
	public int frate;
	public int skill;
	public MercenaryEnumSkill mercenaryenumskill;
}
