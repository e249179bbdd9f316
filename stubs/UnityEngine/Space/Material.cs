// Stands in for UnityEngine.Material, Shader and ShaderVariantCollection.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Shader settings by property name; state only.</summary>
	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		internal Material() { }

		public Shader shader { get; set; }

		/// <summary>The "_Color" property (white unless set).</summary>
		public Color color
		{
			get { Color c; return colors.TryGetValue("_Color", out c) ? c : Color.white; }
			set { colors["_Color"] = value; }
		}

		/// <summary>The "_MainTex" property.</summary>
		public Texture mainTexture
		{
			get { Texture t; textures.TryGetValue("_MainTex", out t); return t; }
			set { textures["_MainTex"] = value; }
		}

		public float GetFloat(string name) { float f; floats.TryGetValue(name, out f); return f; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public void SetColor(string name, Color value) { colors[name] = value; }
		public void SetTexture(string name, Texture value) { textures[name] = value; }
		public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
	}

	/// <summary>A shader asset.</summary>
	public class Shader : Object
	{
		/// <summary>Nothing to warm up.</summary>
		public static void WarmupAllShaders() { }
	}

	/// <summary>A set of shader variants to preload.</summary>
	public class ShaderVariantCollection : Object
	{
	}
}
