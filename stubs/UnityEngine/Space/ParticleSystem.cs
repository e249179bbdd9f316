// Stands in for UnityEngine.ParticleSystem.
namespace UnityEngine
{
	/// <summary>Particles; state only (alive once played).</summary>
	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }

		/// <summary>Alive while playing (nothing ever runs out).</summary>
		public bool IsAlive(bool withChildren) => isPlaying;
	}
}
