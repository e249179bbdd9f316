/*
 * Flips the global sound flag on click and mirrors it in the UI: On and Off swap the two sprites
 * and the label, and No is shown while sound is off.
 */
using UnityEngine;

public class SoundButton : MonoBehaviour, IClickable {
	public GameObject No;
	public TextMesh Text;

	public GameObject SpriteOn;
	public GameObject SpriteOff;

	void Start () {
		SetUI();
	}
	
	public float Clicked(){
		Global.SoundVolume = !Global.SoundVolume;
		SetUI();
		return 0;
	}
	
	public void SetUI() {
		if(Text != null){
			if(Global.SoundVolume){
				On();
			}else{
				Off();
			}
		}
		if(No != null){
			No.SetActive(!Global.SoundVolume);
		}
	}

	public void On(){
		SpriteOn.SetActive(true);
		SpriteOff.SetActive(false);
		Text.text = "开";
	}
	public void Off(){
		SpriteOn.SetActive(false);
		SpriteOff.SetActive(true);
		Text.text = "关";
	}
}
