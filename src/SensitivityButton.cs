/*
 * Slider that edits Global.Sensitivity, mapping the range MinX..MaxX onto 0..100 percent and
 * showing the percent in SensitivityText.
 */
using MIVEFEN.GoogleDriveAccess.Internal;
using UnityEngine;

public class SensitivityButton : ScrollBar
{
  public TextMesh SensitivityText;

  public static SensitivityButton instance;

  void Start()
  {
    SensitivityButton.instance = this;
    float sensitivityValue = Global.Sensitivity;

    SetBarPosition((sensitivityValue - Global.MinX) / (Global.MaxX - Global.MinX));
    SensitivityText.text = "灵敏度 " + GetBarPercentPos() + "%";
  }

  public override void OnBarStateChanged()
  {
    // Uses the truncated whole percent: with MinX = 10, MaxX = 110 and the bar at 57 percent,
    // Sensitivity becomes 10 + 100 * 0.57 = 67.
    Global.Sensitivity = (int)(Global.MinX + (float)(Global.MaxX - Global.MinX) * (float)GetBarPercentPos() / 100.0f);

    SensitivityText.text = "灵敏度 " + GetBarPercentPos() + "%";
  }
}
