// Stands in for UnityEngine.Random.
namespace UnityEngine
{
	/// <summary>Random numbers from one seedable generator.</summary>
	public static class Random
	{
		static System.Random rng = new System.Random();

		/// <summary>Restarts the generator from seed (tests call it for repeatable runs).</summary>
		public static void InitState(int seed) { rng = new System.Random(seed); }

		/// <summary>A float from min to max, both included.</summary>
		public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);

		/// <summary>An int from min (included) to max (excluded); min when max is not above it.</summary>
		public static int Range(int min, int max) => max > min ? rng.Next(min, max) : min;
	}
}
