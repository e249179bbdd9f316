using UnityEngine;

public class GameObjectSwitcher : MonoBehaviour
{
	public GameObject[] GameObjects;
	public float[] Time;
	//Index is used to store the current item in the array.	
	public int index = 0;
	private float[] RealTime;

	// Use this for initialization
	void Start ()
	{
		if (GameObjects.Length == Time.Length) {
			// RealTime keeps running totals: times of 2, 3 and 1 give switches at 2, 5 and 6
			// seconds from Start, as each switch waits the shown object's own time.
			RealTime = new float[Time.Length];
			float temp = 0;
			for (int i = 0; i < Time.Length; i++) {
				temp += Time[i];
				RealTime[i] = temp;
				if (i > 0) {
					GameObjects[i].SetActive(false);
				}
			}
			this.Invoke("SwitchCamera", RealTime[0]);
		}
	}

	//This function is for enable the objects and disable the previous object or idle.	
	void SwitchCamera()
	{
		GameObjects[index].SetActive(false);
		index++;
		// After the last object the sequence goes back to the first, shows it, and stops
		// scheduling further switches.
		if (index == GameObjects.Length) {
			index = 0;
			GameObjects[index].SetActive(true);
		} else {
			GameObjects[index].SetActive(true);
			if (index < GameObjects.Length) {
				this.Invoke("SwitchCamera", Time[index]);
			}
		}
	}
}
