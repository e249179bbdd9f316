/*
 * Button that restores the normal time scale, then hides the shop object.
 */
using UnityEngine;

public class CloseShop : MonoBehaviour, IClickable
{
    public GameObject Shop;      
    public float Clicked()
    {
        Time.timeScale = 1f;
        Shop.SetActive(false);
        return 0;
    }
}
