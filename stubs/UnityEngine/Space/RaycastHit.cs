// Stands in for UnityEngine.RaycastHit and RaycastHit2D.
namespace UnityEngine
{
	/// <summary>Where a ray met a collider.</summary>
	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; internal set; }
		public Transform transform => collider != null ? collider.transform : null;
	}

	/// <summary>A 2D ray hit; the stand-in has no 2D colliders, so it is always empty.</summary>
	public struct RaycastHit2D
	{
	}
}
