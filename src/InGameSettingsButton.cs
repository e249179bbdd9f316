/*
 * Opens in-game settings via the game controller when clicked; returns zero.
 */
using UnityEngine;

public class InGameSettingsButton : MonoBehaviour , IClickable
{

    public GameController gameController;

    public float Clicked()
    {
        gameController.ActivateInGameSettings();
        return 0;
    }
    
}
