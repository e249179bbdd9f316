/*
 * Splash scene: plays its sound after SoundDelay and shows the skip button only once the tutorial
 * is done. It loads Scene after Delay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartScene : MonoBehaviour {


    public string Scene;
    public float Delay;
    public GameObject SkipButton;
    public AudioSource Sound;
    public float SoundDelay;

	void Start () {
        Sound.PlayDelayed(SoundDelay);

        if (PlayerPrefs.GetInt("TutorialDone", 0) == 0)
        {
            SkipButton.SetActive(false);
        }
        else
        {
            SkipButton.SetActive(true);
        }

        Invoke("RunScene", Delay);
	}

    void RunScene() {
        SceneManager.LoadScene(Scene);
    }

    public void Skip() {
        // Cancelling the pending Invoke keeps the timer from loading the scene a second time.
        CancelInvoke("RunScene");
        SceneManager.LoadScene(Scene);
    }

}
