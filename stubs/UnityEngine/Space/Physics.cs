// Stands in for UnityEngine.Physics and Physics2D.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Ray and sphere queries against the boxes of active, enabled colliders.</summary>
	public static class Physics
	{
		/// <summary>Every layer but Ignore Raycast (2).</summary>
		public const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) =>
			Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) =>
			Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers);

		/// <summary>The nearest collider on a layer in layerMask that the ray meets within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (Collider c in Live())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				RaycastHit hit;
				if (c.Raycast(ray, out hit, maxDistance) && (!found || hit.distance < hitInfo.distance))
				{
					hitInfo = hit;
					found = true;
				}
			}
			return found;
		}

		/// <summary>Colliders whose box comes within radius of position.</summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			var result = new List<Collider>();
			foreach (Collider c in Live())
			{
				Bounds b = c.bounds;
				Vector3 lo = b.min, hi = b.max;
				Vector3 nearest = new Vector3(
					Mathf.Clamp(position.x, lo.x, hi.x),
					Mathf.Clamp(position.y, lo.y, hi.y),
					Mathf.Clamp(position.z, lo.z, hi.z));
				if ((nearest - position).sqrMagnitude <= radius * radius)
					result.Add(c);
			}
			return result.ToArray();
		}

		/// <summary>Colliders on active objects that are enabled.</summary>
		static IEnumerable<Collider> Live()
		{
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
				if (c.enabled && c.gameObject.activeInHierarchy)
					yield return c;
		}
	}

	/// <summary>2D queries; the stand-in has no 2D colliders, so nothing is ever hit.</summary>
	public static class Physics2D
	{
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) => new RaycastHit2D();
	}
}
