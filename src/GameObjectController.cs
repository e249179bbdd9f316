using UnityEngine;

public class GameObjectController : MonoBehaviour {

	//Row this array, place the GameObjects in order that how you want them to be displayed, then user the time to set how long will be the delay.
	public GameObjectWithTime[] GameObjectWithTime;

	//Index is used to store the current item in the array.
	private int index =0;
	
	//When the game starts, we need to set all GameObjects to disable by using For loop, this is using to make sure all the items in the GameObjects are diabled.
	void Start () {

		for(int i = 0;i<GameObjectWithTime.Length;i++)
		{
			GameObjectWithTime[i].gameObject.SetActive(false);
		}
		
		//Then use For loop to make sure every item in the array is getting invoked.
		for(int i = 0;i<GameObjectWithTime.Length;i++)
		{
			// Each entry's time is an absolute delay from Start, not a gap after the previous
			// entry. Entries must be listed in ascending time, because calls fire in time order
			// and index advances once per call.
			Invoke("SwitchCamera", GameObjectWithTime[i].time);
		}
	}

	//This function is for enable the objects and disable the previous object or idle.
	void SwitchCamera(){

		//This only for looping the array and disable the previous object.
		if(index > 0){
			// Only the previous object is hidden, so exactly one object is shown at a time.
			GameObjectWithTime[index-1].gameObject.SetActive(false);
		}

		//Enable the current object when the item in the Array is invoked. Example: When the first item in the Array is invoked, we then then enable this item.
		GameObjectWithTime[index].gameObject.SetActive(true);
		index++;
	}
}
