/*
 * Click handler that asks the game controller to heal the mercenary.
 */
using UnityEngine;

public class MercenaryHealButton : MonoBehaviour, IClickable
{
    public GameController gameController;

    public float Clicked()
    {
        gameController.HealMercenary ();
        return 0;
    }
}
