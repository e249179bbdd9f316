/*
 * Two gun states: ready to fire, or in the middle of reloading.
 */
using UnityEngine;

public enum GunEnum
{
    ReadyToShot,
    Reloading,
}
