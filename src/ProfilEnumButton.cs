/*
 * Clicking asks the linked ProfilController to show the tab chosen on this button, then returns 0.
 */
using UnityEngine;

public class ProfilEnumButton : MonoBehaviour, IClickable 
{
    public ProfilController profilController;
    public ProfilEnum profilEnum;

    public float Clicked() 
    {

        if (profilEnum == ProfilEnum.ACHIEVEMENTS) {
            
        }
        profilController.SwitchEnum(profilEnum);
        return 0;
    }
}
