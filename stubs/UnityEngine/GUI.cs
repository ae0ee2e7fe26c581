// Stand-in for the Unity engine's immediate-mode GUI: nothing is drawn; the labels and textures of
// the last OnGUI pass are kept, and a button answers a touch that the host placed inside it.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public int fontSize;
		public Font font;
		public bool wordWrap;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();

		public GUIStyle() { }

		public GUIStyle(GUIStyle other)
		{
			fontSize = other.fontSize;
			font = other.font;
			wordWrap = other.wordWrap;
			alignment = other.alignment;
			normal.background = other.normal.background;
			hover.background = other.hover.background;
			active.background = other.active.background;
		}
	}

	public class GUISkin
	{
		public GUIStyle button = new GUIStyle(), label = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();

		public static int depth;

		internal static Vector2? touch;

		static List<string> labels = new List<string>();

		static List<Texture> textures = new List<Texture>();

		internal static void BeginPass()
		{
			labels = new List<string>();
			textures = new List<Texture>();
		}

		internal static void EndPass()
		{
			Host.Labels = labels;
			Host.Textures = textures;
			touch = null;
		}

		public static void DrawTexture(Rect position, Texture image) { textures.Add(image); }

		public static void Label(Rect position, string text, GUIStyle style) { labels.Add(text); }

		// True once, for the first button drawn under the host's touch.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			if (touch == null || !position.Contains(touch.Value)) return false;
			touch = null;
			return true;
		}
	}
}
