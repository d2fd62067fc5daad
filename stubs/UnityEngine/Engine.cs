// Stand-in for Unity's engine services: input, time, screen, audio, application, saved settings and logs,
// with the parts the host sets for a frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape }

	public static class Input
	{
		// Set by the host: keys pressed this frame, axes held until changed, the mouse button pressed this frame.
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static int mouseButtonDown = -1;
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return mouseButtonDown == button; }

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public const float fixedDeltaTime = 0.02f;

		// Every frame is one fixed step long.
		public static float deltaTime { get { return fixedDeltaTime * timeScale; } }
	}

	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Application
	{
		// Read by the host after each frame.
		public static bool quitting;
		public static int levelToLoad = -1;

		public static bool isEditor { get { return false; } }
		public static bool isWebPlayer { get { return false; } }
		public static int loadedLevel { get { return 0; } }

		public static void Quit() { quitting = true; }
		public static void LoadLevel(int index) { levelToLoad = index; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();

		public static string GetString(string key)
		{
			string value;
			return values.TryGetValue(key, out value) ? value : "";
		}

		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		// The frame's logs, read and cleared by the host.
		public static List<string> logs = new List<string>();

		public static void Log(object message) { logs.Add(message == null ? "Null" : message.ToString()); }

		// Drawn lines are part of the frame's screen.
		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
			GUI.screen.Add("line " + start + " -> " + end + " " + color);
		}
	}
}
