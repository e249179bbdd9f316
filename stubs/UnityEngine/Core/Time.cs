// Stands in for UnityEngine.Time.
namespace UnityEngine
{
	/// <summary>
	/// The stand-in's clock. It moves only when Engine.Frame runs (real time too), so runs repeat
	/// exactly.
	/// </summary>
	public static class Time
	{
		/// <summary>Seconds of the current frame, scaled by timeScale.</summary>
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		/// <summary>Scaled seconds at the start of this frame.</summary>
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		/// <summary>Unscaled seconds of all frames run so far.</summary>
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		/// <summary>How fast scaled time runs; 0 pauses it.</summary>
		public static float timeScale { get; set; } = 1f;

		internal static void Advance(float dt)
		{
			unscaledDeltaTime = dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
			unscaledTime += dt;
			realtimeSinceStartup += dt;
			frameCount++;
		}

		internal static void Reset()
		{
			deltaTime = unscaledDeltaTime = time = unscaledTime = realtimeSinceStartup = 0f;
			frameCount = 0;
			timeScale = 1f;
		}
	}
}
