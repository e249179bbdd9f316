/*
 * Toggles the global music flag on click and refreshes the display. The on/off sprites and label
 * change only when a label is assigned, and the No object, when present, shows while music is off.
 */
using UnityEngine;

public class MusicButton : MonoBehaviour, IClickable {

	public GameObject No;
	public TextMesh Text;
	public GameObject SpriteOn;
	public GameObject SpriteOff;

	void Start () {
		SetUI();
	}
	
	public float Clicked()
	{
		Global.MusicVolume = !Global.MusicVolume ;
		SetUI();
		return 0;
	}
	
	public void SetUI()
	{
		if(Text!=null)
		{
			if(Global.MusicVolume)
			{
				On();
			}
			else
			{
				Off();
			}
		}
		if(No!=null)
			No.SetActive(!Global.MusicVolume);
	}
	
	public void On ()
	{
		SpriteOn.SetActive(true);
		SpriteOff.SetActive(false);
        Text.text = "开";
	}
	
	public void Off ()
	{
		SpriteOn.SetActive(false);
		SpriteOff.SetActive(true);
        Text.text = "关";
	}
}
