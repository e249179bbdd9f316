using UnityEngine;

/// <summary>
/// HUD reload indicator: GunController shows it for the length of a reload. While shown it spins.
/// </summary>
public class ReloadAnim : MonoBehaviour
{
	public float RotationSpeed = 360f;

	public void StartReload()
	{
		gameObject.SetActive(true);
	}

	public void StopReload()
	{
		gameObject.SetActive(false);
	}

	void Update()
	{
		transform.Rotate(0f, 0f, -RotationSpeed * Time.deltaTime);
	}
}
