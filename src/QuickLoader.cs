/*
 * On Awake loads the first scene: Intro_level1 normally; when run from Facebook, the Fake scene if
 * FacebookUnity.FromGame is set, otherwise Menu3.0 with GameController.isInGame cleared.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class QuickLoader : MonoBehaviour {

	void Awake()
    {
        if(FacebookUnity.RunFromFaceBook)
        {
            if(FacebookUnity.FromGame)
            {
                SceneManager.LoadScene("Fake");
            } else
            {
                GameController.isInGame = false;
                SceneManager.LoadScene("Menu3.0");
            }
        } else
        {
            SceneManager.LoadScene("Intro_level1");
        }
    }
}
