/*
 * A click passes the pause request on to the game controller.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour, IClickable
{
    public GameController gameController;


    public float Clicked()
    {
        gameController.PauseButton();
        return 0.0f;
    }
}
