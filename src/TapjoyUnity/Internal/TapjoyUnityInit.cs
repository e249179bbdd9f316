/*
 * Runs one-time wiring when its component first wakes. It installs the Android API binding and
 * forwards Unity's scene-changed, scene-loaded and scene-unloaded events into UnityDependency. It
 * also gives UnityDependency delegates for the scene count, the active scene, a scene by index and
 * JSON serialization. Each Scene handed over is first turned into a SceneCompat snapshot by Wrap.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using TapjoyUnity.Internal.UnityCompat;

namespace TapjoyUnity.Internal
{
    /// <summary>
    /// This script just initializes the rest of the code.
    /// </summary>
    public sealed class TapjoyUnityInit : MonoBehaviour
    {
        /// <summary>
        /// Static, so a second object with this component, or a later wake after a scene load,
        /// skips the setup instead of adding another set of event handlers.
        /// </summary>
        private static bool initialized = false;

        private void Awake()
        {
            if (!initialized)
            {
                initialized = true;

                ApiBindingAndroid.Install();

                SceneManager.activeSceneChanged += (oldScene, newScene) =>
                    UnityDependency.OnActiveSceneChanged(Wrap(oldScene), Wrap(newScene));

                SceneManager.sceneLoaded += (scene, mode) =>
                    UnityDependency.OnSceneLoaded(Wrap(scene), (int) mode);

                SceneManager.sceneUnloaded += scene =>
                    UnityDependency.OnSceneUnloaded(Wrap(scene));

                UnityDependency.sceneCount = () => SceneManager.sceneCount;

                UnityDependency.GetActiveScene = () => Wrap(SceneManager.GetActiveScene());

                UnityDependency.GetSceneAt = index => Wrap(SceneManager.GetSceneAt(index));

                UnityDependency.ToJson = UnityEngine.JsonUtility.ToJson;
            }
        }

        private static SceneCompat Wrap(Scene scene)
        {
            return new SceneCompat(scene, scene.IsValid(), scene.buildIndex, scene.name, scene.path);
        }
    }
}
