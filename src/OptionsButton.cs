/*
 * A click opens the options pane through the menu controller.
 */
using UnityEngine;

public class OptionsButton : MonoBehaviour, IClickable
{

    public MenuController menuController;

    public float Clicked()
    {
        menuController.ShowOptionsPane();
        return 0.0f;
    }
}
