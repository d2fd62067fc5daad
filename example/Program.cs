// The start: plays Unity's part for the demo scene. It builds the scene, then runs one frame for each typed
// command and prints what the frame logged and, when it changed, what it showed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	const int GroundLayer = 8;
	const int ObstacleLayer = 9;

	/// <summary>
	/// Keeps Start to one call per script, since Scripts() is rebuilt every frame.
	/// </summary>
	static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
	/// <summary>
	/// The last screen shown; a frame prints its screen only when the joined text differs from it.
	/// </summary>
	static string lastScreen = "";

	public static void Main()
	{
		Load();
		// Runs Start for the new scene before any command.
		Console.Write(Frame(null));
		string line;
		// Application.Quit in a frame only sets quitting, so the loop stops before the next read.
		while(!Application.quitting && (line = Console.ReadLine()) != null && line != "quit")
		{
			Console.WriteLine("> " + line);
			// Catches bad arguments, such as an unknown key name; script exceptions are caught
			// inside Frame.
			try { Console.Write(Run(line)); }
			catch(Exception e) { Console.WriteLine("Bad command: " + line + " (" + e.Message + ")"); }
		}
	}

	// Builds the demo scene anew.
	public static void Load()
	{
		// A copy, since Destroy removes from the scene list.
		foreach(GameObject go in GameObject.scene.ToArray()) Object.Destroy(go);
		new GameObject("Main Camera").AddComponent<Camera>();

		// The prefab is an asset, not in the scene
		GameObject player = new GameObject("Player");
		// Outside the scene it gets no Awake and Scripts never finds it; only its copies run.
		GameObject.scene.Remove(player);
		player.AddComponent<NetworkView>();
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<BoxCollider2D>();
		SidescrollerControl control = player.AddComponent<SidescrollerControl>();
		control.groundCheck = player.transform;
		control.whatIsGround = 1 << GroundLayer;

		GameObject network = new GameObject("Network");
		network.transform.position = new Vector3(0, 0.6f, 0);
		network.AddComponent<NetworkView>();
		network.AddComponent<MultiplayerScript>();
		network.AddComponent<SpawnScript>().player = player;
		Box("Ground", GroundLayer, new Vector2(0, 0), new Vector2(40, 1));

		new GameObject("PauseMenu").AddComponent<PauseMenu>();
		GameObject goal = new GameObject("Goal");
		goal.AddComponent<Trigger>();
		goal.AddComponent<TriggerTest>();

		// A grid from (0, 10) to (20, 20): the wall is open at its top, nothing crosses the fence
		Box("Wall", ObstacleLayer, new Vector2(6, 13.5f), new Vector2(0.4f, 8));
		Box("Fence", ObstacleLayer, new Vector2(15, 15), new Vector2(0.4f, 12));
		GameObject nav = new GameObject("NavGraph2D");
		// Inactive so AddComponent does not run Awake with the default 10 by 10 grid;
		// SetActive(true) runs it once the fields are set.
		nav.SetActive(false);
		nav.transform.position = new Vector3(0, 10, 0);
		NavGraph2D graph = nav.AddComponent<NavGraph2D>();
		// Spacing 1 gives x 0 to 20 and y 10 to 20.
		graph.width = 21;
		graph.height = 11;
		graph.obstacles = 1 << ObstacleLayer;
		nav.SetActive(true);

		GameObject seeker = new GameObject("Seeker");
		seeker.transform.position = new Vector3(2, 12, 0);
		seeker.AddComponent<SearchTest>();
		seeker.AddComponent<ActionComponent>();
	}

	static void Box(string name, int layer, Vector2 position, Vector2 size)
	{
		GameObject go = new GameObject(name);
		go.layer = layer;
		go.transform.position = position;
		go.AddComponent<BoxCollider2D>().size = size;
	}

	// Runs the command's frames and returns what they printed.
	public static string Run(string line)
	{
		string[] words = line.Split(' ');
		// Text after the first space; Math.Min gives an empty rest for a bare word such as
		// "where", and "key Escape" gives "Escape".
		string rest = line.Substring(Math.Min(line.Length, words[0].Length + 1));
		Action events = null;
		int frames = 1;
		switch(words[0])
		{
			case "key": Input.keysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), rest)); break;
			// Axes are never cleared, so a value holds until changed.
			case "axis": Input.axes[words[1]] = float.Parse(words[2], CultureInfo.InvariantCulture); break;
			case "click":
				Input.mouseButtonDown = 0;
				Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0);
				break;
			case "button": GUILayout.pressed = rest; break;
			case "type":
				// Without '=' Substring throws; "type Name = Bob" gives "Name" and "Bob".
				int equals = rest.IndexOf('=');
				GUILayout.typedLabel = rest.Substring(0, equals).Trim();
				GUILayout.typedText = rest.Substring(equals + 1).Trim();
				break;
			case "enter":
			case "stay":
			case "exit":
				// "stay" gives "OnTriggerStay2D"; no argument is sent, so the receiver's parameter
				// gets null.
				string message = "OnTrigger" + char.ToUpper(words[0][0]) + words[0].Substring(1) + "2D";
				// A missing name leaves target null; the call then throws inside Catch and is
				// logged.
				GameObject target = GameObject.Find(rest);
				events = () => target.SendMessage(message, SendMessageOptions.DontRequireReceiver);
				break;
			case "join": events = () => Network.AddPlayer(); break;
			case "leave": events = () => Network.RemovePlayer(Array.Find(Network.connections, p => p.ToString() == rest)); break;
			case "frames": frames = int.Parse(rest); break;
			case "where": break;
			default: return "Unknown command: " + line + "\n";
		}
		StringBuilder text = new StringBuilder();
		for(int i = 0; i < frames; i++)
			text.Append(Frame(i == 0 ? events : null));
		if(words[0] == "where")
			text.AppendLine(Where(rest));
		return text.ToString();
	}

	static string Where(string name)
	{
		GameObject go = GameObject.Find(name);
		if(!go) return name + " is not in the scene";
		string text = name + " at " + go.transform.position;
		return go.rigidbody2D ? text + " velocity " + go.rigidbody2D.velocity : text;
	}

	// One frame: Start for new scripts, the frame's events, then Update, OnGUI and OnDrawGizmos.
	static string Frame(Action events)
	{
		GUI.screen.Clear();
		foreach(MonoBehaviour script in Scripts())
			if(started.Add(script)) Call(script, "Start");
		if(events != null) Catch(events);
		foreach(string message in new string[] { "Update", "OnGUI", "OnDrawGizmos" })
			foreach(MonoBehaviour script in Scripts())
				Call(script, message);

		Input.keysDown.Clear();
		Input.mouseButtonDown = -1;
		GUILayout.pressed = GUILayout.typedLabel = GUILayout.typedText = null;
		// LoadLevel only records the index; the reload waits for the frame's end.
		if(Application.levelToLoad >= 0)
		{
			Application.levelToLoad = -1;
			Load();
		}

		StringBuilder text = new StringBuilder();
		foreach(string log in Debug.logs) text.AppendLine(log);
		Debug.logs.Clear();
		string screen = string.Join("\n", GUI.screen);
		if(screen != lastScreen)
		{
			lastScreen = screen;
			foreach(string line in GUI.screen) text.AppendLine("| " + line);
		}
		return text.ToString();
	}

	static List<MonoBehaviour> Scripts()
	{
		// GameObjects are not MonoBehaviours, so every found item is a component and casts.
		return new List<Object>(Object.FindObjectsOfType(typeof(MonoBehaviour))).ConvertAll(found => (MonoBehaviour)found);
	}

	static void Call(MonoBehaviour script, string message)
	{
		// Skips scripts destroyed earlier in the pass.
		if(script && script.enabled) Catch(() => script.Message(message));
	}

	// A script's exception is printed, as Unity's console would, and the run goes on.
	static void Catch(Action action)
	{
		try { action(); }
		catch(Exception e)
		{
			// Unwraps the reflection wrapper so the script's own exception type is logged.
			Exception cause = e.GetBaseException();
			Debug.Log(cause.GetType().Name + ": " + cause.Message);
		}
	}
}
