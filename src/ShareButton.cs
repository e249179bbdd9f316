/*
 * Share button that is grey while SharePopup.canShare is false and blue otherwise, checked every
 * frame. A click opens the share popup only when sharing is allowed, and it always returns 0.
 */
using UnityEngine;

public class ShareButton : MonoBehaviour,IClickable
{
  public GameObject sharePopup;
  public SpriteRenderer sptiterenderer;

	// Use this for initialization
	void Start ()
  {
    if (!SharePopup.canShare)
      sptiterenderer.color = new Color(0.5f, 0.5f, 0.5f);

    if (MissionData.GameModeToRun == GameModeEnum.KillBoss)
    {
    }
  }
	
	// Update is called once per frame
	void Update ()
  {
    //tylko raz moze !
    if (!SharePopup.canShare)
      sptiterenderer.color = new Color(0.5f, 0.5f, 0.5f);
    else
      sptiterenderer.color = new Color(0.0f, 0.47f, 0.99f);
  }

  public float Clicked()
  {
    if (SharePopup.canShare)
      sharePopup.SetActive(true);

    return 0.0f;
  }

  public static void Event()
  {
    if (SharePopup.canShare)
    {
    }
  }
}
