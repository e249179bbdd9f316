/*
 * Keeps an AudioSource's volume in step with the global music or sound toggle. Music plays at
 * maxVolume and sound effects at half of it, and either drops to 0 when its toggle is off.
 */
using UnityEngine;

public class SoundAudioSource : MonoBehaviour {
	private AudioSource audio;
	public bool Music;

	public float maxVolume = 1f;

	// Use this for initialization
	void Start () {
		audio = this.gameObject.GetComponent<AudioSource>();
		audio.volume = 0f;
		UpdateAudio();

		if(Music){
			// Only the event that matches Music is subscribed, and OnDestroy must remove that same
			// handler from the static event.
			Global.ChangeMusicVolume += UpdateMusic;
		}else{
			Global.ChangeSoundVolume += UpdateSound;
		}
		if(Music)
			audio.Play();
	}

	void OnDestroy(){
		if(Music){
			Global.ChangeMusicVolume -= UpdateMusic;
		}else{
			Global.ChangeSoundVolume -= UpdateSound;
		}
	}

	void UpdateAudio(){
		if(Music){
			if(Global.MusicVolume){
				audio.volume = maxVolume;
			}else{
				audio.volume = 0;
			}
		}else{
			if(Global.SoundVolume){
				audio.volume = maxVolume * 0.5f;
			}else{
				audio.volume = 0;
			}
		}
	}

	void UpdateMusic(){
		if(audio != null){
			if(Global.MusicVolume){
				audio.volume = maxVolume;
			}else{
				audio.volume = 0;
			}
		}
	}

	void UpdateSound(){
		if(audio != null){
			if(Global.SoundVolume){
				audio.volume = maxVolume * 0.5f;
			}else{
				audio.volume = 0;
			}
		}
	}
}
