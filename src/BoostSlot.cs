/*
 * Inspector pairing of a boost type with its sprite renderer.
 */
using System;
using UnityEngine;

[Serializable]
public class BoostSlot 
{
    public BoostEnum BoostEnum;
    public SpriteRenderer BoostTexture;
}
