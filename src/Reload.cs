/*
 * Clicking calls Reload on the linked GUIController and returns 0.
 */
using UnityEngine;

public class Reload : MonoBehaviour, IClickable

{
    public GUIController guiController;

	public float Clicked()
	{
        guiController.Reload();

        return 0;
	}
}
