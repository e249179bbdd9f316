using UnityEngine;
using UnityEngine.SceneManagement;

//This is just an example helper support.
public class ExampleHelper : MonoBehaviour
{
    //SceneManager loadScene helper method
    public static void LoadLevel(string sceneName)
    {
        // Loads in single mode, so the currently loaded scenes are unloaded.
        SceneManager.LoadScene(sceneName);
    }

    //Get curren scene's name helper method
    public static string GetCurrentSceneName()
    {
        return SceneManager.GetActiveScene().name;
    }
}
