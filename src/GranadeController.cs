using UnityEngine;

/// <summary>
/// Retreat chooses which grenade a click fires. One kills every enemy on the map, the other makes
/// each one retreat.
/// </summary>
public class GranadeController : MonoBehaviour,IClickable {
	public GUIController controller;
	public WaveManagerv2 wavemanager;
	
	private float WaitTime;
	private float RetreatWaitTime;
	public bool Retreat;
	
	private float Timeforgranade=30;
	private float RetreatTimeforgranade=30;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		WaitTime=Mathf.Clamp(WaitTime-Time.deltaTime,0,Timeforgranade);
		RetreatWaitTime=Mathf.Clamp(RetreatWaitTime-Time.deltaTime,0,RetreatTimeforgranade);
	}
	
	public float Clicked()
	{
		if(Retreat)
		{
			RetreatGranade();
		}
		else
		{
			NormalGranade();
		}
		
		return 0;
	}
	
	void NormalGranade()
	{
		// A grenade fires only while its timer is zero, and firing sets the timer to 30; Update
		// counts it back down to zero. Empty slots in EnemysOnMap are skipped.
		if(WaitTime==0)
		{
			WaitTime=Timeforgranade;
			
			for(int i=0;i<wavemanager.EnemysOnMap.Length;i++)
			{
				if(wavemanager.EnemysOnMap[i]!=null)
				{
				wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().Kill();
				}
			}
		}
	}
	
	void RetreatGranade()
	{
		if(RetreatWaitTime==0)
		{
			RetreatWaitTime=RetreatTimeforgranade;
			
			for(int i=0;i<wavemanager.EnemysOnMap.Length;i++)
			{
				if(wavemanager.EnemysOnMap[i]!=null)
				{
					wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().Retreat();
				}
			}
		}
	}

}
