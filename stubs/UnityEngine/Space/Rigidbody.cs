// Stands in for UnityEngine.Rigidbody.
namespace UnityEngine
{
	/// <summary>A physics body: holds its settings; nothing is simulated, so it never moves by itself.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public float drag { get; set; }
		public float angularDrag { get; set; } = 0.05f;
		public bool freezeRotation { get; set; }

		/// <summary>No simulation: the push is not applied.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
		}
	}
}
