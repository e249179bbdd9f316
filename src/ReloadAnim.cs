using UnityEngine;

/// <summary>
/// HUD reload indicator: GunController shows it for the length of a reload.
/// </summary>
public class ReloadAnim : MonoBehaviour
{
	public void StartReload()
	{
		gameObject.SetActive(true);
	}

	public void StopReload()
	{
		gameObject.SetActive(false);
	}
}
