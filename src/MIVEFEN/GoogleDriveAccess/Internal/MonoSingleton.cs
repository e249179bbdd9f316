using UnityEngine;

namespace MIVEFEN.GoogleDriveAccess.Internal
{
	/// <summary>
	/// Base of a component that lives once per game: Instance is the one in the scene, or a new
	/// object named after T that is kept across scene loads.
	/// </summary>
	public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
	{
		private static T instance;

		public static T Instance
		{
			get
			{
				// A destroyed instance compares equal to null, so it is found or made again.
				if (instance == null)
				{
					instance = FindObjectOfType<T>();
					if (instance == null)
					{
						GameObject go = new GameObject(typeof(T).Name);
						instance = go.AddComponent<T>();
						DontDestroyOnLoad(go);
					}
				}
				return instance;
			}
		}
	}
}
