using UnityEngine;

public class ExitFromGameButton : MonoBehaviour, IClickable{
	/// <summary>
	/// Accepts the click and does nothing beyond returning zero.
	/// </summary>
	public float Clicked()
	{
		return 0f;
	}
}
