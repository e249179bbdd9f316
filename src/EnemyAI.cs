/*
 * Behavior states of ordinary enemies; ZombieSpawner picks Walk, WalkZ, Throw or Jump.
 */
using UnityEngine;

public enum EnemyAI
{
    Walk,
    WalkZ,
    WalkCross,
    Throw,
    Jump,
    Retreat,
    Atack,
    Stop,
    Dying,
    Hited,
}
