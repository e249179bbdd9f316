// Stands in for UnityEngine.Sprite, Texture, Texture2D, TextAsset, Font, FontStyle, Mesh and AudioClip.
namespace UnityEngine
{
	/// <summary>A sprite asset (blank art).</summary>
	public class Sprite : Object
	{
	}

	/// <summary>A texture asset (blank art).</summary>
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	/// <summary>A text asset.</summary>
	public class TextAsset : Object
	{
	}

	/// <summary>A font asset.</summary>
	public class Font : Object
	{
		/// <summary>Nothing is rendered, so there is nothing to prepare.</summary>
		public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }
	}

	public enum FontStyle
	{
		Normal = 0,
		Bold = 1
	}

	/// <summary>A mesh asset: its vertices.</summary>
	public class Mesh : Object
	{
		Vector3[] verts = new Vector3[0];

		/// <summary>A copy of the vertices, as in Unity.</summary>
		public Vector3[] vertices
		{
			get { return (Vector3[])verts.Clone(); }
			set { verts = value == null ? new Vector3[0] : (Vector3[])value.Clone(); }
		}
	}

	/// <summary>A sound asset.</summary>
	public class AudioClip : Object
	{
	}
}
