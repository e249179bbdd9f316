/*
 * Spawns enemies in repeating sets of waves, with settings read per Mission from BossMissionsData
 * in KillBoss mode and from MissionData otherwise. Start loads the settings and rolls a set of
 * normal waves plus a final alert wave. It then starts a self-restarting SpawnEnemy coroutine that
 * waits a respawn delay and, while the on-map count is under MaxEnemysOnMap, takes the next enemy
 * from the current wave and hands it to the spawners in turn. Each spawned enemy gets this manager
 * as its wavemanager. When a wave is empty, the next one begins only after EnemyOnMap returns to
 * zero; after the alert wave a new set is rolled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Runs NorWaveCount normal waves, then one alert wave, then rolls a new set.
/// </summary>
public class WaveManagerv2 : MonoBehaviour {
    public GameController gameController;
	public int Mission=1;
	private int enemyonmap=0;
	private float NorRespTime=1f;
	private float NormalCountDown= 3f;
	private float AlertRespTime= 0.2f;
	private float AlertCountDown= 1.5f;
	public int MaxEnemysOnMap=20;
	public ZombieSpawner[] Spawners;
	public Wavev2[]Waves;
	
	private int waveindex=0;
	private int spawnindex=0;
	public GameObject[] Enemys;
	/// <summary>
	/// Fixed slots, sized to MaxEnemysOnMap in Start. SetEnemytoArray fills the first null slot and
	/// drops the enemy if none is free; destroyed Unity objects compare equal to null, so their
	/// slots can be reused.
	/// </summary>
	public GameObject[] EnemysOnMap;
	public static WaveManagerv2 Instance;
	
	private int MinNormWav;
	private int MaxNormWav;
	private int MinNorZ;
	private int MaxNorZ;
	private int MinAlertZ;
	private int MaxAlertZ;
	private int NorWaveCount;
	public Wavev2[] NorWave;
	public static float spawntime=1f;
	public static float wavetime=1f;
	private int TutorialMaxWaves=3;
	private int TutorialWaveNr=0;

    public int EnemyOnMap
    {
        get
        {
            return enemyonmap;
        }
        // Clamps the count to zero, so extra decrements cannot drive it negative.
        set
        {
            enemyonmap = value;
            if (enemyonmap < 0)
            {
                enemyonmap = 0;
            }
        }
    }
    
	void Start(){
		Init ();
		WaveRand ();
		EnemysOnMap=new GameObject[MaxEnemysOnMap];
		StartCoroutine(SpawnEnemy());
        Invoke("WalkSoundStart", 2);
    }
    public void WalkSoundStart()
    {
        // Picks a random slot. An occupied slot plays a walk sound and tries again after 1.5 s; an
        // empty slot tries again sooner, after 0.5 s.
        int random = Random.Range(0, EnemysOnMap.Length);
        if (EnemysOnMap[random] != null)
        {
            EnemysOnMap[random].GetComponent<EnemyController>().PlayWalkAudio();
            Invoke("WalkSoundStart", 1.5f);
        }
        else
        {
            Invoke("WalkSoundStart", 0.5f);
        }
        
    }
	void Init(){
		Instance=this;
        if (gameController.gamemode == GameModeEnum.KillBoss)
        {
            MinNormWav = BossMissionsData.GetMinNormWav(Mission);
            MaxNormWav =BossMissionsData.GetMaxNormWav(Mission);
            MinNorZ = BossMissionsData.GetMinNormZ(Mission);
            MaxNorZ = BossMissionsData.GetMaxNormZ(Mission);
            MinAlertZ =BossMissionsData.GetMinAlertZ(Mission);
            MaxAlertZ = BossMissionsData.GetMaxAlertZ(Mission);
            NorRespTime =BossMissionsData.GetNormalRespTempo(Mission);
            AlertRespTime =BossMissionsData.GetAlertRespTempo(Mission);
            NormalCountDown = BossMissionsData.GetNormalCountdown(Mission);
            AlertCountDown =BossMissionsData.GetAlertCountdown(Mission);
        }
        else
        {
            MinNormWav = MissionData.GetMinNormWav(Mission);
            MaxNormWav = MissionData.GetMaxNormWav(Mission);
            MinNorZ = MissionData.GetMinNormZ(Mission);
            MaxNorZ = MissionData.GetMaxNormZ(Mission);
            MinAlertZ = MissionData.GetMinAlertZ(Mission);
            MaxAlertZ = MissionData.GetMaxAlertZ(Mission);
            NorRespTime = MissionData.GetNormalRespTempo(Mission);
            AlertRespTime = MissionData.GetAlertRespTempo(Mission);
            NormalCountDown = MissionData.GetNormalCountdown(Mission);
            AlertCountDown = MissionData.GetAlertCountdown(Mission);
        }

    }
    void WaveRand(){
		// Integer Random.Range excludes the upper bound, so the +1 makes MaxNormWav reachable.
		NorWaveCount= Random.Range(MinNormWav, MaxNormWav+1);
		// One extra slot, at index NorWaveCount, holds the alert wave.
		NorWave= new Wavev2[NorWaveCount+1];
        // Example: Min 3, Max 5 and NorWaveCount 4 give length 5, so 5 / 4 = 1.25.
        GameController.NorWaveDifficulty = NorWave.Length / (MinNormWav + (MaxNormWav - MinNormWav) / 2f);
        for (int i = 0; i+1<NorWave.Length;i++ ){
			NorWave[i] = new Wavev2(Random.Range(MinNorZ, MaxNorZ + 1),Mission,gameController.gamemode);
            // Each wave's enemy count over the midpoint of MinNorZ..MaxNorZ is averaged into the
            // running value, so later waves weigh more. For example, 1.25 followed by a 6-enemy
            // wave with midpoint 5 (1.2) gives 1.225.
            GameController.NorWaveDifficulty = (GameController.NorWaveDifficulty + NorWave[i].Enemys.Length / ((MaxNorZ - MinNorZ) / 2f + MinNorZ))/2;
        }
        
        NorWave[NorWaveCount] = new Wavev2 (Random.Range (MinAlertZ, MaxAlertZ + 1),Mission, true,gameController.gamemode);
        // For example, 12 alert enemies with a range of 8 to 12 give 12 / 10 = 1.2.
        GameController.AlertWaveDifficulty = NorWave[NorWaveCount].Enemys.Length / ((MaxAlertZ - MinAlertZ) / 2f+MinAlertZ);
    }
	
	IEnumerator SpawnEnemy(){
		// The last index is the alert wave, which waits AlertRespTime instead of NorRespTime
		// between spawns.
		if (waveindex == NorWave.Length - 1) {
			yield return new WaitForSeconds (AlertRespTime);
		}else{
			yield return new WaitForSeconds (NorRespTime);
		}
		// When the map is full, nothing is taken this round and the coroutine checks again after
		// the next delay.
		if (EnemyOnMap < MaxEnemysOnMap) {
			GameObject enemy= NorWave[waveindex].TakeEnemy();
			
			if (enemy != null) {
				if(enemy.GetComponent<EnemyController>()!=null){
					enemy.GetComponent<EnemyController>().wavemanager=this;
				}
				EnemyOnMap++;
				Spawn (enemy);
			} else {
				while(EnemyOnMap!=0)
				{
					yield return null;
				}
				float time= NextWave();
				yield return new WaitForSeconds (time);
			}
		}
		// A fresh coroutine is started instead of looping; this run then ends with yield break, so
		// only one run is active at a time.
		StartCoroutine(SpawnEnemy());
		yield break;
	}
    float NextWave()
    {
        if (MenuController.IsTutorial && MenuController.tutorialPage>17 && KillSwitchManager.tutorial)
        {
            MenuController.tutorialPage = 0;
        }
        float time;
        if (waveindex + 1 < NorWave.Length) {
			waveindex++;
            time = NormalCountDown;
        } else {
            WaveRand();
			waveindex=0;
            time = NormalCountDown;
        }
        if (MenuController.IsTutorial)
        {

            // In the tutorial, reaching the second wave sets the normal respawn delay to zero and
            // shows the grenade hint after 1.7 s.
            if (waveindex == 1)
            {
                NorRespTime = 0;
                Invoke("ShowGrenadeHint", 1.7f);
            }

        }
        return time;
    }

    public void ShowGrenadeHint()
    {
        gameController.guicontroller.alertShow.Show();
        gameController.hintsController.GrenadeHintShow();

    }

    bool SpawnerReady(){
		for (int i=0;i<Spawners.Length;i++){
			if(Spawners[i].IsReady()){
				return true;
			}
		}
		return false;
	}
	void Spawn(GameObject enemy){
		GameObject instance=Spawners[spawnindex].Spawn(enemy);
		// A null result moves on to the next spawner and retries, so the spawners are tried
		// round-robin until one accepts the enemy.
		if (instance != null){
			SetEnemytoArray(instance);
			NextSpawner();
		}else{
			NextSpawner();
			Spawn(enemy);
		}
	}
	void NextSpawner(){
		// Advances cyclically: with 3 spawners, the index goes 0, 1, 2, then back to 0.
		if (spawnindex + 1 < Spawners.Length) {
			spawnindex++;
		} else {
			spawnindex=0;
		}
	}
	void SetEnemytoArray(GameObject enemy){
		for (int i=0; i<EnemysOnMap.Length;i++){
			if(EnemysOnMap[i]==null){
				EnemysOnMap[i]=enemy;
				return;
			}
		}
	}
}
