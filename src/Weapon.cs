/*
 * Holds one gun's stats and persists them in PlayerPrefs under keys built from Gun, the gun's Name
 * and the stat name; for example, Name Rifle gives GunRifleDamage. Name must be set before loading
 * or saving, and guns with the same Name share keys.
 */
using System;
using UnityEngine;

[Serializable]
public class Weapon
{

    public string Name;
    public string Description;
    public int Damage;
    public int ACC;
    public int CS;
    public int FireRate;
    public int Reload;
    public int Fatal;
    public int Overheat;
    public int Ammo;
    public Texture OneGunTexture;
    public int MinLV;
    public int LevelUpgrade;
    public Weapon() { }

    public Texture GetGunTexture()
    {
        return OneGunTexture;
    }
    public string GetGunName()
    {
        return Name;
    }

    private void SaveStats()
    {
        PlayerPrefs.SetInt("Gun" + Name + "Damage", Damage);
        PlayerPrefs.SetInt("Gun" + Name + "ACC", ACC);
        PlayerPrefs.SetInt("Gun" + Name + "FireRate", FireRate);
        PlayerPrefs.SetInt("Gun" + Name + "Reload", Reload);
        PlayerPrefs.SetInt("Gun" + Name + "Fatal", Fatal);
        PlayerPrefs.SetInt("Gun" + Name + "Overheat", Overheat);
        PlayerPrefs.SetInt("Gun" + Name + "CS", CS);
        PlayerPrefs.SetInt("Gun" + Name + "Ammo", Ammo);

    }

    private void LoadStats()
    {
        // Missing keys fall back to 5 for most stats, 30 for CS and 300 for Ammo.
        Damage = PlayerPrefs.GetInt("Gun" + Name + "Damage", 5);
        ACC = PlayerPrefs.GetInt("Gun" + Name + "ACC", 5);
        FireRate = PlayerPrefs.GetInt("Gun" + Name + "FireRate", 5);
        Reload = PlayerPrefs.GetInt("Gun" + Name + "Reload", 5);
        Fatal = PlayerPrefs.GetInt("Gun" + Name + "Fatal", 5);
        Overheat = PlayerPrefs.GetInt("Gun" + Name + "Overheat", 5);
        CS = PlayerPrefs.GetInt("Gun" + Name + "CS", 30);
        Ammo = PlayerPrefs.GetInt("Gun" + Name + "Ammo", 300);

    }

    private void AddAmmo()
    {
        // Adds one CS worth of ammo, so 300 + 30 gives 330, then writes every stat back, not only
        // Ammo.
        Ammo = Ammo + CS;
        SaveStats();
    }

}
