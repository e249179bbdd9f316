/*
 * Button that triggers gameController.SkipOverheat on a touch or click. It spawns OverHeatParticle
 * with the returned amount shown after a minus sign, then deactivates itself.
 */
using UnityEngine;

public class SkipOverheat : MonoBehaviour, IClickable
{
    public GameController gameController;

    public GameObject OverHeatParticle;

    void Update()
    {
        // Touches are ignored while time is stopped.
        if (Time.timeScale != 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Vector2 temppos = (Vector2)gameController.playercontroller.cameragui.WorldToScreenPoint(transform.position);

                float posforOHAmmox = Input.GetTouch(i).position.x - temppos.x;
                float posforOHAmmoy = Input.GetTouch(i).position.y - temppos.y;
                // The hit box spans 300 by 80 screen pixels around the button's screen point. For
                // example, a button at (500, 100) accepts a touch at (620, 130), since dx is 120
                // and dy is 30.
                if (150 > posforOHAmmox && posforOHAmmox > -150 && 40 > posforOHAmmoy && posforOHAmmoy > -40)
                {
                    // Only the first frame of a touch counts, so a held finger fires once.
                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        Instantiate(OverHeatParticle).GetComponent<TextMesh>().text = "-" + gameController.SkipOverheat().ToString();
                        // Once inactive, the object gets no Update calls until something
                        // reactivates it.
                        gameObject.SetActive(false);
                    }
                }
            }
        }
    }
    public float Clicked()
    {
        Instantiate(OverHeatParticle).GetComponent<TextMesh>().text = "-" + gameController.SkipOverheat().ToString();
        gameObject.SetActive(false);
        return 0;
    }
}
