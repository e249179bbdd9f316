using UnityEngine;

public class GameObjectFadeController : MonoBehaviour {

	//Row this array, place the GameObjects in order that how you want them to be displayed, then user the time to set how long will be the delay.
	public GameObjectWithTime[] GameObjectWithTime;

	//Index is used to store the current item in the array.
	private int index =0;
	
	//When the game starts, we need to set all GameObjects to disable by using For loop, this is using to make sure all the items in the GameObjects are diabled.
	void Start () 
	{

		for(int i = 0;i<GameObjectWithTime.Length;i++)
		{
			GameObjectWithTime[i].gameObject.SetActive(false);
		}
		
		//Then use For loop to make sure every item in the array is getting invoked.
		for(int i = 0;i<GameObjectWithTime.Length;i++)
		{
			// The delays count from Start, so the times must increase in array order for the index
			// to match.
			Invoke("SwitchCamera", GameObjectWithTime[i].time);
		}
	}

	//This function is for enable the objects and disable the previous object or idle.
	void SwitchCamera()
	{

		//This only for looping the array and disable the previous object.
		if(index > 0)
		{
			// This fades alpha instead of deactivating, so the previous object stays active.
			iTween.FadeTo(GameObjectWithTime[index-1].gameObject, iTween.Hash("alpha",0f,"time",1f));
		}
		
		//Enable the current object when the item in the Array is invoked. Example: When the first item in the Array is invoked, we then then enable this item.
		GameObjectWithTime[index].gameObject.SetActive(true);
		iTween.FadeTo(GameObjectWithTime[index].gameObject, iTween.Hash("alpha",1f,"time",1f));
		index++;
	}
}
