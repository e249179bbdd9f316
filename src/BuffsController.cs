using UnityEngine;

public class BuffsController : MonoBehaviour {
	
	public PlayerController player;
	public WaveManagerv2 wavemanager;		
	
	/// <summary>
	/// Duration in seconds of the timed buffs.
	/// </summary>
	private int BuffTime = 5;

	/// <summary>
	/// The enemies the slow-down buff slowed, so that only they are sped up again.
	/// </summary>
	private GameObject[] SlowedEnemys;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void DoubleDamage(){
		Invoke ("DoubleDamageOff", BuffTime);
	}
	
	void DoubleDamageOff(){
	
	}
	
	public void EnemySlowDown(){
		for(int i =0; i < wavemanager.EnemysOnMap.Length; i++){
			if(wavemanager.EnemysOnMap[i] != null){
				// Each enemy on the map is slowed by 0.25 animator speed.
				wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().anim.speed -= 0.25f;
			}
		}		
		SlowedEnemys = (GameObject[])wavemanager.EnemysOnMap.Clone();
		Invoke ("EnemySlowDownOff", BuffTime);
	}
	
	void EnemySlowDownOff(){
		for(int i =0; i < SlowedEnemys.Length; i++){
			if(SlowedEnemys[i] != null){
				SlowedEnemys[i].GetComponent<EnemyController>().anim.speed += 0.25f;
			}
		}
	}
	
	public void Armor(){
		// Raises both current and max armor so the bonus is not capped.
		player.ARMOR += 5;
		player.ARMORMAX += 5;
	}
	public void HP(){
		// Raises both current HP and max HP by 10.
		player.HP += 10;
		player.HPMAX += 10;
	}
	public void DoubleMagazine(){
		Invoke ("DoubleMagazineOff", BuffTime);
	}
	void DoubleMagazineOff(){
	
	}
}
