/*
 * First-purchase bonus panel that fills its reward labels with fixed multipliers and counts. A
 * click opens the shop and drops the panel off screen to y = -790.
 */
using UnityEngine;

public class ShopFirstPurchaseBonus : MonoBehaviour, IClickable
{
  public TextMesh DOUBLE_CASH;
  public TextMesh DOUBLE_EXPERIENCE;
  public TextMesh DOUBLE_FATAL;
  public TextMesh FIRE_RATE_UP;
  public TextMesh POWER_UP;

  public TextMesh GoldCoins;
  public TextMesh SilverCoins;
  public TextMesh Grenade;
  public TextMesh Medkit;

  public ShopController shopController;

  public float Clicked()
  {
    // By this point Show has already marked the bonus as shown, so this call takes the branch that
    // slides the shop in.
    shopController.Show();
    iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0, -790, 0), "time", 0.6f, "easetype", iTween.EaseType.easeOutBounce));
    return 0.0f;
  }

  void Start()
  {
    DOUBLE_CASH.text = "x" + 3;
    DOUBLE_EXPERIENCE.text = "x" + 3;
    DOUBLE_FATAL.text = "x" + 3;
    FIRE_RATE_UP.text = "x" + 3;
    POWER_UP.text = "x" + 3;

    GoldCoins.text = "x" + 50;
    SilverCoins.text = "x" + 10000;
    Grenade.text = "x" + 5;
    Medkit.text = "x" + 5;
  }
}
