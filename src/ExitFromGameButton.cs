using UnityEngine;

public class ExitFromGameButton : MonoBehaviour, IClickable{
	/// <summary>
	/// Quits the app and returns zero.
	/// </summary>
	public float Clicked()
	{
		Application.Quit();
		return 0f;
	}
}
