/*
 * Button that hides the exit popup object. Returning 0 keeps taps unlocked.
 */
using UnityEngine;

public class CloseExitFromGamePopup : MonoBehaviour, IClickable
{
    public GameObject ExitPopup; 
    
    public float Clicked()
    {
        ExitPopup.SetActive(false);
        return 0;
    }
}
