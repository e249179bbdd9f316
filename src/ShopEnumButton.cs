/*
 * Tab button that switches the shop to its ShopEnum tab when clicked, and returns 0.
 */
using UnityEngine;
public class ShopEnumButton : MonoBehaviour,IClickable
{
  public ShopController shopcontroller;
  public ShopEnum ShopEnum;

  public float Clicked()
  {
    shopcontroller.SwitchMenu(ShopEnum);
    return 0.0f;
  }
}
