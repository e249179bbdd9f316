/*
 * Clickable that does nothing on click and always returns 0.
 */
using UnityEngine;

public class Shooting : MonoBehaviour,IClickable
{
  public PlayerController playerController;

  void Update()
  {
   
  }

  #region Interface
  public float Clicked()
  {
    return 0.0f;
  }
  #endregion
}
