using UnityEngine;

/// <summary>
/// HUD alert banner: Show puts it on screen for a few seconds, then it hides itself.
/// GameController hides it when the mission starts.
/// </summary>
public class AlertShow : MonoBehaviour
{
	public float ShowTime = 2f;

	/// <summary>
	/// A second Show while visible restarts the timer.
	/// </summary>
	public void Show()
	{
		gameObject.SetActive(true);
		CancelInvoke("Hide");
		Invoke("Hide", ShowTime);
	}

	void Hide()
	{
		gameObject.SetActive(false);
	}
}
