/*
 * Inspector entry for one shop boost: type, icon, unlock level, permanence, cost.
 */
using System;
using UnityEngine;

[Serializable]
public class BoostObject 
{
     public string Name;
     public BoostEnum boost;
     public Sprite BoostTexture;
     public int LvLock;
     public bool UnlimitedUse;

     public int Cost;
}
