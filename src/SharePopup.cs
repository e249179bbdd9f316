/*
 * Share popup that shows the reward for the current mission and forwards share results to the
 * shared OnShareComplete handler. In KillBoss mode it shows both a gold and a normal reward from
 * BossMissionsData. In other modes it hides the gold entry and shifts the silver entry into its
 * place. Close clears the handler and the back action.
 */
using UnityEngine;

public class SharePopup : MonoBehaviour
{
  public TextMesh GoldAmount;
  public TextMesh SilverAmount;

  /// <summary>
  /// Static, so whichever code set it last receives the share results; SharePopupMenu sets it.
  /// </summary>
  public static System.Action OnShareComplete;

  public static int Gold;
  public static int Normal;

  public static bool canShare;
  public static bool Share;

  public GameObject goldIcon;
  public GameObject silverIcon;

  void Start()
  {
    FacebookUnity.Mission = MissionData.MissionToRun;

    if (GameController.instance.gamemode == GameModeEnum.KillBoss)
    {
      Gold = BossMissionsData.GetMissionShareGold(MissionData.MissionToRun);
      Normal = BossMissionsData.GetMissionShareNormal(MissionData.MissionToRun);
    }
    else
    {
      Gold = 0;
      GoldAmount.gameObject.SetActive(false);
      goldIcon.SetActive(false);
      // These fixed local positions move the silver icon and its amount over to where the hidden
      // gold entry was.
      silverIcon.transform.localPosition = new Vector3(-26.2f, 55.0f, -32.0f);
      SilverAmount.transform.localPosition = new Vector3(28.8f, 55.0f, -32.0f);
      Normal = MissionData.GetMissionShareNormal(MissionData.MissionToRun);
    }

    GoldAmount.text = Gold.ToString();
    SilverAmount.text = Normal.ToString();
  }

  /// <summary>
  /// All three callbacks call OnShareComplete only when a handler is set: a share that completes
  /// after the popup closed, or after the handler cleared itself, pays nothing.
  /// </summary>
  void ManualTWComplete(bool succeed)
  {
    if (succeed && OnShareComplete != null)
    {
      OnShareComplete();
    }
  }

  void ManualTWComplete2(object result)
  {
    if (result != null && OnShareComplete != null)
    {
      OnShareComplete();
    }
  }

  void ManualFBComplete(string response)
  {
    if (response.Contains("post") && OnShareComplete != null)
    {
      OnShareComplete();
    }
  }


  public void Close()
  {
    // Clearing the handler here means any result that arrives after closing pays nothing.
    OnShareComplete = null;
    Global.BackAction = null;
    gameObject.SetActive(false);
  }

  public static void EventForShare()
  {
    if (Share)
    {
    }
  }
}
