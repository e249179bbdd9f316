/*
 * Six directions: up, down, left, right, plus ZP and ZM.
 */
using UnityEngine;

public enum Direction
{
    UP,
    DOWN,
    LEFT,
    RIGHT,
    ZP,
    ZM,
}
