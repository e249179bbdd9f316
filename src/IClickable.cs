/*
 * Contract for clickable objects; the buttons shown here do their action and return 0.
 */
using UnityEngine;

public interface IClickable
{
    float Clicked();
}
