// Stands in for TapjoyUnity.Internal.UnityCompat (Tapjoy SDK): the scene wrappers TapjoyUnityInit feeds the SDK.
using System;

namespace TapjoyUnity.Internal.UnityCompat
{
	/// <summary>A scene as the SDK sees it, copied when made.</summary>
	public class SceneCompat
	{
		public readonly object scene;
		public readonly bool isValid;
		public readonly int buildIndex;
		public readonly string name;
		public readonly string path;

		public SceneCompat(object scene, bool isValid, int buildIndex, string name, string path)
		{
			this.scene = scene;
			this.isValid = isValid;
			this.buildIndex = buildIndex;
			this.name = name;
			this.path = path;
		}
	}

	/// <summary>
	/// The engine calls the SDK reaches through, set by TapjoyUnityInit, and the scene events it
	/// forwards. No SDK listens here, so the events do nothing.
	/// </summary>
	public static class UnityDependency
	{
		public static Func<int> sceneCount;
		public static Func<SceneCompat> GetActiveScene;
		public static Func<int, SceneCompat> GetSceneAt;
		public static Func<object, string> ToJson;

		public static void OnActiveSceneChanged(SceneCompat oldScene, SceneCompat newScene)
		{
		}

		public static void OnSceneLoaded(SceneCompat scene, int mode)
		{
		}

		public static void OnSceneUnloaded(SceneCompat scene)
		{
		}
	}
}
