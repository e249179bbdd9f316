/*
 * Serializable entry holding an item type, amount, sprite and probability, editable in the Unity
 * inspector.
 */
using UnityEngine;

[System.Serializable]
public class Supply
{
    public ItemEnum itemEnum;
    public int Amount;
    public Sprite sprite;
    public float probability;

    public Supply()
    {
    }
}
