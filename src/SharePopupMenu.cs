/*
 * Share panel in the main menu. Each time it is enabled it installs a SharePopup.OnShareComplete
 * handler. That handler grants 5000 normal coins, refreshes the stats, marks today's daily task as
 * done in PlayerPrefs, closes the panel and reinitializes the daily tasks.
 */
using UnityEngine;

public class SharePopupMenu : MonoBehaviour
{
  public MenuController menuController;

  public TextMesh GoldAmount;
  public TextMesh SilverAmount;

  public DailyTaskContoller dailyTaskContoller;

  public static int Gold;
  public static int Normal;

  public static bool canShare;

  // Set on each opening, as Close clears it.
  void OnEnable ()
  {
    SharePopup.OnShareComplete = delegate
    {
      VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), 5000);

      menuController.upperBarcontroller.UpdateStats();

      // The handler clears itself first, so a second completion callback grants nothing.
      SharePopup.OnShareComplete = null;
      // The key includes today's date string, so a new flag is used each day.
      PlayerPrefs.SetInt("DoneTaskForDailyTask" + System.DateTime.Now.Date.ToString(), 1);
      PlayerPrefs.Save();

      Close();

      dailyTaskContoller.Init();
    };
  }

  public void Close()
  {
    SharePopup.OnShareComplete = null;
    Global.BackAction = null;
    gameObject.SetActive(false);
  }
}
