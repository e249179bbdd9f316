// Stands in for UnityEngine.SceneManagement (SceneManager, Scene, LoadSceneMode).
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	/// <summary>How a scene is loaded: the stand-in loads only Single.</summary>
	public enum LoadSceneMode
	{
		Single = 0,
		Additive = 1
	}

	/// <summary>A loaded scene; the default value is not valid.</summary>
	public struct Scene
	{
		readonly int handle;

		internal Scene(int handle, string name, int buildIndex)
		{
			this.handle = handle;
			this.name = name;
			this.buildIndex = buildIndex;
		}

		public string name { get; }
		public int buildIndex { get; }
		public string path => handle == 0 ? "" : "Assets/Scenes/" + name + ".unity";

		public bool IsValid() => handle != 0;
	}

	/// <summary>
	/// Loads scenes at the end of a frame: destroys the objects not kept by DontDestroyOnLoad,
	/// builds the new scene through Engine.SceneBuilder (Awake/OnEnable after it), then raises
	/// activeSceneChanged and sceneLoaded. An async load reaches progress 0.9 at the end of the frame
	/// it was asked in and activates at a later frame's end once allowSceneActivation is true.
	/// </summary>
	public static class SceneManager
	{
		public static event Action<Scene, LoadSceneMode> sceneLoaded;
		public static event Action<Scene> sceneUnloaded;
		public static event Action<Scene, Scene> activeSceneChanged;

		sealed class Load
		{
			public string name;
			public AsyncOperation op;
			public bool async;
		}

		static readonly List<Load> loads = new List<Load>();
		/// <summary>Scene names in order of first load: their build index.</summary>
		static readonly List<string> names = new List<string>();
		static Scene active;
		static int lastHandle;

		public static int sceneCount => active.IsValid() ? 1 : 0;

		public static Scene GetActiveScene() => active;

		public static Scene GetSceneAt(int index)
		{
			if (index != 0 || !active.IsValid())
				throw new ArgumentException("Index out of range");
			return active;
		}

		/// <summary>Loads the scene at the end of this frame (or of the next frame, if called between frames).</summary>
		public static void LoadScene(string sceneName) => Queue(sceneName, false);

		public static AsyncOperation LoadSceneAsync(string sceneName) => Queue(sceneName, true);

		static AsyncOperation Queue(string sceneName, bool async)
		{
			Load l = new Load { name = sceneName, op = new AsyncOperation(), async = async };
			loads.Add(l);
			return l.op;
		}

		/// <summary>Engine.Frame calls this at the frame's end.</summary>
		internal static void ProcessLoads()
		{
			for (int n = loads.Count; n > 0 && loads.Count > 0; n--)
			{
				Load l = loads[0];
				if (l.async && l.op.progress < 0.9f)
				{
					l.op.progress = 0.9f;
					break;
				}
				if (!l.op.allowSceneActivation)
					break;
				loads.RemoveAt(0);
				Activate(l.name);
				l.op.progress = 1f;
				l.op.isDone = true;
			}
		}

		static void Activate(string sceneName)
		{
			Scene old = active;
			Engine.UnloadScene();
			if (old.IsValid())
				Raise(sceneUnloaded, old);
			if (!names.Contains(sceneName))
				names.Add(sceneName);
			active = new Scene(++lastHandle, sceneName, names.IndexOf(sceneName));
			Engine.BuildScene(() => Engine.SceneBuilder?.Invoke(sceneName));
			Raise(activeSceneChanged, old, active);
			Raise(sceneLoaded, active, LoadSceneMode.Single);
		}

		/// <summary>Calls each handler; one that throws is logged and the others still run.</summary>
		static void Raise(Delegate handlers, params object[] args)
		{
			if (handlers == null)
				return;
			foreach (Delegate d in handlers.GetInvocationList())
				try
				{
					d.DynamicInvoke(args);
				}
				catch (System.Reflection.TargetInvocationException e)
				{
					Debug.LogException(e.InnerException);
				}
		}

		internal static void Reset()
		{
			loads.Clear();
			names.Clear();
			active = default;
		}
	}
}
