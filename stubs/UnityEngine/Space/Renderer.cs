// Stands in for UnityEngine.Renderer, SpriteRenderer and ParticleSystemRenderer.
using System;

namespace UnityEngine
{
	/// <summary>Draws its object; holds state only.</summary>
	public class Renderer : Component
	{
		Material ownMaterial;

		public bool enabled { get; set; } = true;

		/// <summary>This renderer's own material (made on first use).</summary>
		public Material material
		{
			get { return ownMaterial ?? (ownMaterial = new Material()); }
			set { ownMaterial = value; }
		}

		/// <summary>Art is blank: the unit box around the transform, scaled with it.</summary>
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
	}

	/// <summary>Draws a sprite; keeps the sprite and tint.</summary>
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	/// <summary>Draws a particle system; keeps the mesh.</summary>
	public class ParticleSystemRenderer : Renderer
	{
		public Mesh mesh { get; set; }
	}
}
