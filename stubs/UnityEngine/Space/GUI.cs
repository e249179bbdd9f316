// Stands in for UnityEngine.GUI, GUISkin, GUIStyle, GUIStyleState and TextAnchor (IMGUI).
namespace UnityEngine
{
	/// <summary>Immediate-mode GUI; nothing is drawn and no button is ever pressed.</summary>
	public static class GUI
	{
		public static int depth { get; set; }
		public static GUISkin skin { get; set; } = new GUISkin();

		public static bool Button(Rect position, string text, GUIStyle style) => false;
	}

	/// <summary>A set of GUI styles.</summary>
	public class GUISkin : Object
	{
		public GUIStyle button { get; set; } = new GUIStyle();
	}

	/// <summary>How GUI text looks; state only.</summary>
	public class GUIStyle
	{
		public TextAnchor alignment { get; set; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public bool wordWrap { get; set; }
		public GUIStyleState normal { get; set; } = new GUIStyleState();

		public GUIStyle() { }

		public GUIStyle(GUIStyle other)
		{
			alignment = other.alignment;
			fontSize = other.fontSize;
			fontStyle = other.fontStyle;
			wordWrap = other.wordWrap;
			normal = new GUIStyleState { textColor = other.normal.textColor };
		}
	}

	public class GUIStyleState
	{
		public Color textColor { get; set; }
	}

	public enum TextAnchor
	{
		MiddleLeft = 3,
		MiddleCenter = 4
	}
}
