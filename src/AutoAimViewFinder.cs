using UnityEngine;

/// <summary>
/// Auto-aim reticle of the AUTOAIM guns. ViewFinderOnPerspCam is where it sits on the screen, in
/// pixels; GunController casts its shot ray from there through the perspective camera.
/// </summary>
public class AutoAimViewFinder : MonoBehaviour
{
	/// <summary>
	/// Camera that draws the reticle; without one the reticle counts as the screen centre.
	/// </summary>
	public Camera GUICamera;

	/// <summary>
	/// Screen pixels are the same for every camera, so the reticle's point on the GUI camera is
	/// the point to shoot through on the perspective camera.
	/// </summary>
	public Vector2 ViewFinderOnPerspCam
	{
		get
		{
			if (GUICamera != null)
			{
				return GUICamera.WorldToScreenPoint(transform.position);
			}
			return new Vector2(Screen.width / 2, Screen.height / 2);
		}
	}
}
