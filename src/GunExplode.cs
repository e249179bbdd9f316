/*
 * Detonates after a delay, spawning an effect and damaging every enemy and shootable object within
 * Range of this object by the full Dmg. Targets come from the GameController's wave manager and
 * ShootingDownObjects arrays, so gameController must be assigned before the explosion fires.
 */
using System;
using UnityEngine;

public class GunExplode : MonoBehaviour
{
	public void Bang(float time)
	{
		// Invoke calls Explode by name after time seconds.
		base.Invoke("Explode", time);
	}

	private void Explode()
	{
		// The full effect is used when the player is more than 5 units away, and the lighter one
		// when closer.
		if (Vector3.Distance(base.transform.position, this.gameController.playercontroller.transform.position) > 5f)
		{
			UnityEngine.Object.Instantiate<GameObject>(this.ExplodeFX, base.gameObject.transform.position, base.transform.rotation);
		}
		else
		{
			UnityEngine.Object.Instantiate<GameObject>(this.ExplodeFXLow, base.gameObject.transform.position, base.transform.rotation);
		}
		for (int i = 0; i < this.gameController.wavemanager.EnemysOnMap.Length; i++)
		{
			if (this.gameController.wavemanager.EnemysOnMap[i] != null)
			{
				
				float distance = Mathf.Abs(Vector3.Distance(base.transform.position, this.gameController.wavemanager.EnemysOnMap[i].transform.position));
				// The comparison is strict, so a target exactly Range away is not hit. Damage does
				// not fall off with distance.
				if (distance < this.Range)
				{
					distance = Mathf.Clamp(distance, 1f, this.Range);
					this.gameController.wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().Hit(this.Dmg);
				}
			}
		}
		for (int i = 0; i < this.gameController.ShootingDownObjects.Length; i++)
		{
			if (this.gameController.ShootingDownObjects[i] != null)
			{
				float distance = Mathf.Abs(Vector3.Distance(base.transform.position, this.gameController.ShootingDownObjects[i].transform.position));
				if (distance < this.Range)
				{
					distance = Mathf.Clamp(distance, 1f, this.Range);
					// Each entry must carry a component that implements IShootingDown.
					IShootingDown shootingDown = (IShootingDown)this.gameController.ShootingDownObjects[i].GetComponent(typeof(IShootingDown));
					shootingDown.Shot(this.Dmg);
				}
			}
		}
	}

	public GameController gameController;

	public GameObject ExplodeFX;

	public GameObject ExplodeFXLow;

	public float Dmg = 20f;

	public float Range = 5f;
}
