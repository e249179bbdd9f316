// Stands in for UnityEngine.AudioSource and AudioListener.
namespace UnityEngine
{
	/// <summary>Plays a sound; state only (Play marks it playing until Stop).</summary>
	public class AudioSource : Behaviour
	{
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void PlayDelayed(float delay) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	/// <summary>Hears the scene.</summary>
	public class AudioListener : Behaviour
	{
	}
}
