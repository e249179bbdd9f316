/*
 * Serializable record pairing a gun ID with its sprite.
 */
using UnityEngine;

[System.Serializable()] 	
public class Gun
{
	public int ID;
	public Sprite GunTexture;
}
