// Stands in for UnityEngine.Collider and BoxCollider.
using System;

namespace UnityEngine
{
	/// <summary>A collider: a unit box centred on its transform (turned and scaled with it).</summary>
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;

		/// <summary>Box centre and size in the object's own space.</summary>
		internal virtual Vector3 LocalCenter => Vector3.zero;
		internal virtual Vector3 LocalSize => Vector3.one;

		/// <summary>World axis-aligned box around the collider.</summary>
		public Bounds bounds
		{
			get
			{
				Vector3 c = LocalCenter, e = LocalSize * 0.5f;
				Vector3 lo = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
				Vector3 hi = -lo;
				for (int i = 0; i < 8; i++)
				{
					Vector3 p = transform.TransformPoint(c + new Vector3(
						(i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z));
					lo = new Vector3(Math.Min(lo.x, p.x), Math.Min(lo.y, p.y), Math.Min(lo.z, p.z));
					hi = new Vector3(Math.Max(hi.x, p.x), Math.Max(hi.y, p.y), Math.Max(hi.z, p.z));
				}
				return new Bounds((lo + hi) * 0.5f, hi - lo);
			}
		}

		/// <summary>Where ray first meets this collider's box within maxDistance (whatever its layer or state).</summary>
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 s = transform.lossyScale;
			if (Math.Abs(s.x) < 1e-6f || Math.Abs(s.y) < 1e-6f || Math.Abs(s.z) < 1e-6f)
				return false;
			// The box test runs in the object's own space, where the box is axis aligned.
			Vector3 o = transform.InverseTransformPoint(ray.origin);
			Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
			Vector3 q = o - LocalCenter, e = LocalSize * 0.5f;
			if (Math.Abs(q.x) < e.x && Math.Abs(q.y) < e.y && Math.Abs(q.z) < e.z)
				return false; // a ray that starts inside does not hit, as in Unity
			float t;
			if (!new Bounds(LocalCenter, LocalSize).IntersectRay(new Ray(o, d), out t))
				return false;
			Vector3 local = o + d.normalized * t;
			Vector3 point = transform.TransformPoint(local);
			float distance = (point - ray.origin).magnitude;
			if (distance > maxDistance)
				return false;
			hitInfo.point = point;
			hitInfo.distance = distance;
			hitInfo.normal = transform.TransformDirection(FaceNormal(local)).normalized;
			hitInfo.collider = this;
			return true;
		}

		/// <summary>Outward normal of the box face nearest to the local point.</summary>
		Vector3 FaceNormal(Vector3 local)
		{
			Vector3 c = LocalCenter, e = LocalSize * 0.5f;
			Vector3 q = local - c;
			float dx = e.x - Math.Abs(q.x), dy = e.y - Math.Abs(q.y), dz = e.z - Math.Abs(q.z);
			if (dx <= dy && dx <= dz)
				return new Vector3(Math.Sign(q.x) >= 0 ? 1f : -1f, 0f, 0f);
			if (dy <= dz)
				return new Vector3(0f, Math.Sign(q.y) >= 0 ? 1f : -1f, 0f);
			return new Vector3(0f, 0f, Math.Sign(q.z) >= 0 ? 1f : -1f);
		}
	}

	/// <summary>A box collider: size around center, in the object's own space.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; } = Vector3.zero;
		public Vector3 size { get; set; } = Vector3.one;

		internal override Vector3 LocalCenter => center;
		internal override Vector3 LocalSize => size;
	}
}
