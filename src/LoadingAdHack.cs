using UnityEngine;

public class LoadingAdHack : MonoBehaviour
{
    private static GameObject _overlay;

    private static GameObject overlay
    {
        get
        {
            if (_overlay == null)
            {
                Initialize();
            }

            return _overlay;
        }
    }

    /// <summary>
    /// Each call makes a new persistent instance. The overlay getter calls this only when none
    /// exists.
    /// </summary>
    public static void Initialize()
    {
        // Load the LoadingAdHack prefab and keep an instance of it on all future scenes.
        GameObject prefab = Resources.Load("LoadingAdHack") as GameObject;
        // Don't run the script in the prefab!
        prefab.SetActive(false);
        // Instantiate copies the inactive state, so the overlay stays hidden until ShowOverlay.
        _overlay = GameObject.Instantiate(prefab);
        GameObject.DontDestroyOnLoad(_overlay);
    }

    public static void ShowOverlay()
    {
        overlay.SetActive(true);
    }

    public static void HideOverlay()
    {
        overlay.SetActive(false);
    }
}
