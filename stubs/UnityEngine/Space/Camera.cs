// Stands in for UnityEngine.Camera.
using System;

namespace UnityEngine
{
	/// <summary>
	/// A pinhole (or orthographic) camera at its transform, looking along transform.forward, with the
	/// whole screen as its picture: screen (0, 0) is the bottom left, (Screen.width, Screen.height) the
	/// top right, and a screen point's z is the distance in front of the camera. Scale is ignored.
	/// </summary>
	public class Camera : Behaviour
	{
		float aspectSet = -1f;

		public float fieldOfView { get; set; } = 60f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float nearClipPlane { get; set; } = 0.3f;

		/// <summary>Width over height; the screen's unless set.</summary>
		public float aspect
		{
			get { return aspectSet > 0f ? aspectSet : (float)Screen.width / Screen.height; }
			set { aspectSet = value; }
		}

		/// <summary>The first active, enabled camera tagged "MainCamera", else the first active, enabled camera.</summary>
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (Camera c in Object.FindObjectsOfType<Camera>())
				{
					if (!c.isActiveAndEnabled)
						continue;
					if (c.CompareTag("MainCamera"))
						return c;
					if (first == null)
						first = c;
				}
				return first;
			}
		}

		/// <summary>The camera now rendering; the stand-in never renders, so null.</summary>
		public static Camera current => null;

		/// <summary>Half the view's height and width at distance depth in front of the camera.</summary>
		void HalfSize(float depth, out float halfW, out float halfH)
		{
			halfH = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * depth;
			halfW = halfH * aspect;
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float halfW, halfH;
			HalfSize(local.z, out halfW, out halfH);
			return new Vector3(0.5f + local.x / (2f * halfW), 0.5f + local.y / (2f * halfH), local.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position) =>
			new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float halfW, halfH;
			HalfSize(position.z, out halfW, out halfH);
			Vector3 local = new Vector3(
				(position.x / Screen.width - 0.5f) * 2f * halfW,
				(position.y / Screen.height - 0.5f) * 2f * halfH,
				position.z);
			return transform.position + transform.rotation * local;
		}

		/// <summary>Ray from the near plane through the screen point (along forward if orthographic).</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			Vector3 direction = orthographic ? transform.rotation * Vector3.forward : origin - transform.position;
			return new Ray(origin, direction);
		}
	}
}
