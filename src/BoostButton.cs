/*
 * Selects its boost on a click and reports a double click when clicked again within 0.3 seconds.
 */
using UnityEngine;

public class BoostButton : MonoBehaviour, IClickable {

	public BoostEnum boostenum;
	public MissionArmory missionarmory;
	public Sprite texture;
	public float DoubleClick;

	public float Clicked()
	{
		// A second click does not restart the window, so further clicks also count as double
		// clicks until 0.3 s runs out.
		if(DoubleClick > 0)
		{
			missionarmory.BoostDoubleClick ();
		}
		else
		{
			DoubleClick = 0.3f;
			missionarmory.SetBoost (boostenum, texture);
		}
		
        return 0f;
	}

	void Update()
	{
		if(DoubleClick > 0)
		{
			DoubleClick -= Time.deltaTime;
		}
		if (DoubleClick <0)
		{
			DoubleClick = 0;
		}
	}
}
