/*
 * Turns a sprite track into a slider along x or y, with the bar transform as the thumb. Init, run
 * from Awake, measures the track's Renderer bounds and the bar's sprite bounds to find Min and
 * Max, the bar-center coordinates for 0 and 1. Mouse press and drag store the pointer in world
 * space; drag and release turn it into a clamped fraction, move the bar and call the subclass's
 * OnBarStateChanged, which reads the result back through GetBarPercentPos. The BoxCollider is what
 * lets Unity send the mouse events.
 */
using UnityEngine;

[RequireComponent (typeof(BoxCollider))]
[RequireComponent (typeof(Renderer))]
public abstract class ScrollBar : MonoBehaviour
{
  public enum Direction
  {
    horizontal,
    vertical
  };

  public Direction direction;
  /// <summary>
  /// World point of the last press or drag; only its x or y is read.
  /// </summary>
  Vector3 ClickPosition;
  /// <summary>
  /// Bar-center coordinate at 0 percent; for a vertical bar this is the top end, so Min is larger
  /// than Max.
  /// </summary>
  float Min;
  float Max;
  float percent;

  public Transform bar;
  public SpriteRenderer[] renderers;

  public abstract void OnBarStateChanged();

  public void Awake()
  {
    Init();
  }

  public void Init()
  {
    Renderer renderer = GetComponent<Renderer>();
    Vector3 barPos = bar.transform.position;

    if (direction == Direction.horizontal)
    {
      // Min and Max are the track's edges less half the bar, so the bar reaches both ends.
      Min = transform.position.x - renderer.bounds.size.x / 2 + bar.GetComponent<SpriteRenderer>().bounds.size.x / 2;
      Max = transform.position.x + renderer.bounds.size.x / 2 - bar.GetComponent<SpriteRenderer>().bounds.size.x / 2;

      // wyliczam procent
      percent = (bar.position.x - Min) / (Max - Min);

      // na podstawie procenta i liczby do której przeciagan¹ bêdzie ustalana pozycja
      barPos.x = Min + (Max - Min) * percent;
    }
    else if (direction == Direction.vertical)
    {
      // Vertical swaps the roles: Max is the bottom end and Min the top, so 0 percent sits at the
      // top and 1 at the bottom.
      Max = transform.position.y - renderer.bounds.size.y / 2 + bar.GetComponent<SpriteRenderer>().bounds.size.y / 2;
      Min = transform.position.y + renderer.bounds.size.y / 2 - bar.GetComponent<SpriteRenderer>().bounds.size.y / 2;

      // wyliczam procent
      percent = (bar.position.y - Min) / (Max - Min);

      // na podstawie procenta i liczby do której przeciagan¹ bêdzie ustalana pozycja
      barPos.y = Min + (Max - Min) * percent;
    }

    bar.transform.position = barPos; // ustawiam pozycje 
  }

  public void SetPosition()
  {
    float finalpos = 0;

    if (direction == Direction.horizontal)
    {
      // finalpos / roznica equals (click - Min) / (Max - Min). Horizontal with Min = -2, Max = 2
      // and click x = 1 gives 3 / 4 = 0.75; vertical with Min = 2, Max = -2 and click y = 1 gives
      // -1 / -4 = 0.25.
      finalpos = ClickPosition.x + Min * -1;
    }
    else if (direction == Direction.vertical)
    {
      finalpos = ClickPosition.y + Min * -1;
    }
    float roznica = Min * -1 + Max;

    float procent = finalpos / roznica;
    procent = Mathf.Clamp(procent, 0, 1);

    SetBarPosition(procent);

    OnBarStateChanged();
  }

  public int GetBarPercentPos()
  {
    float percent = 0;
    Vector3 barPos = bar.transform.position;

    if (direction == Direction.horizontal)
    {
      percent = (barPos.x - Min) / (Max - Min);
    }
    else if (direction == Direction.vertical)
    {
      percent = (barPos.y - Min) / (Max - Min);
    }
    // The cast truncates toward zero, so 0.756 gives 75.
    return (int)(percent * 100);
  }

  public void SetBarPosition(float percent)
  {
    percent = Mathf.Clamp(percent, 0, 1);

    Vector3 barPos = bar.transform.position;
    if (direction == Direction.horizontal)
    {
      barPos.x = Min + (Max - Min) * percent;
    }
    else if (direction == Direction.vertical)
    {
      barPos.y = Min + (Max - Min) * percent;
    }

    // A NaN percent passes Clamp unchanged and would give a NaN coordinate; in that case the bar
    // stays where it is.
    if (!float.IsNaN(barPos.x) && !float.IsNaN(barPos.y))
    {
      bar.transform.position = barPos; // ustawiam pozycje 
    }
  }

  public void ChangeRenderersState(bool SetActive)
  {
    foreach (SpriteRenderer renderer in renderers)
    {
      if (SetActive)
      {
        if (!renderer.enabled)
        {
          renderer.enabled = true;
        }
      }
      else
      {
        if (renderer.enabled)
        {
          renderer.enabled = false;
        }
      }
    }
  }

  #region Events
  void OnMouseDown()
  {
    ClickPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition); // pozycja u¿ytkownika
  }

  void OnMouseUp()
  {
    SetPosition();
  }

  void OnMouseDrag()
  {
    ClickPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition); // pozycja u¿ytkownika
    SetPosition();
  }
  #endregion
}
