/*
 * Button that closes the share popup through SharePopup's Close.
 */
using UnityEngine;

public class CloseSharePopup : MonoBehaviour, IClickable
{
   public SharePopup sharePopup; 
    
    public float Clicked()
    {      
        sharePopup.Close();
        return 0;
    }
}
