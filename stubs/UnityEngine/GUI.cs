// Stand-in for Unity's immediate mode GUI: each call adds a line of text to the frame's screen, and buttons and
// fields answer what the host pressed or typed this frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUILayoutOption
	{
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		// The frame's screen, read and cleared by the host.
		public static List<string> screen = new List<string>();
	}

	public static class GUILayout
	{
		// Set by the host for a frame.
		public static string pressed, typedLabel, typedText;

		// The label drawn just before, which names the field that follows it.
		static string lastLabel;

		public static Rect Window(int id, Rect clientRect, GUI.WindowFunction func, string text)
		{
			GUI.screen.Add("-- " + text);
			lastLabel = null;
			func(id);
			lastLabel = null;
			return clientRect;
		}

		public static void Label(string text)
		{
			if(!string.IsNullOrEmpty(text)) GUI.screen.Add(text);
			lastLabel = text ?? "";
		}

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			GUI.screen.Add("[" + text + "]");
			lastLabel = null;
			return text == pressed;
		}

		public static string TextField(string text)
		{
			string label = lastLabel ?? "";
			if(typedLabel == label) text = typedText;
			if(label != "")
				GUI.screen[GUI.screen.Count - 1] = label + ": [" + text + "]";
			else
				GUI.screen.Add("[" + text + "]");
			lastLabel = null;
			return text;
		}

		public static void Space(float pixels) { lastLabel = null; }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
		public static void BeginArea(Rect screenRect) { lastLabel = null; }
		public static void EndArea() { lastLabel = null; }
	}
}
