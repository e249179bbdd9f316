/*
 * Button that clears Global.BackAction, then hides the given popup object.
 */
using UnityEngine;

public class ClosePopup : MonoBehaviour, IClickable
{
    public GameObject Popup; 
        
    public float Clicked()
    {
        Global.BackAction = null;
        Popup.SetActive(false);        
        return 0;
    }
}
