/*
 * Lists the behavior states a boss can take, from moving to dying.
 */
using UnityEngine;

public enum BossAI
{
    MoveToPlayer,
    MoveFromPlayer,
    MoveLeft,
    MoveRight,
    Atack,
    Stop,
    Throw,
    Dying,
}
