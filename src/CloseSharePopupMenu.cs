/*
 * Button that closes the menu share popup through SharePopupMenu's Close.
 */
using UnityEngine;

public class CloseSharePopupMenu : MonoBehaviour, IClickable
{
   public SharePopupMenu sharePopupMenu; 
    
    public float Clicked()
    {      
        sharePopupMenu.Close();
        return 0;
    }
}
