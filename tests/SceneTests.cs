/*
 * Drives the demo scene through typed commands such as button, type, key, axis, frames, join,
 * leave, enter and click, each passed to Program.Run, and checks the text it prints along with
 * network, prefs, time and physics state. The constructor resets every static setting the scene
 * touches and reloads the program before each test.
 */
using System.Text;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The scene jobs, through the example's demo scene and the commands a user types.
public class SceneTests
{
	public SceneTests()
	{
		// A fresh run: nothing left of another test's scene, network or settings
		GameObject.scene.Clear();
		Network.Disconnect();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.pause = false;
		Input.axes.Clear();
		Program.Load();
	}

	static string Run(params string[] lines)
	{
		// The output of every command is joined in order, so an assertion can search the whole
		// transcript.
		StringBuilder text = new StringBuilder();
		foreach(string line in lines) text.Append(Program.Run(line));
		return text.ToString();
	}

	static string StartServer()
	{
		return Run("button Setup Server", "type Enter Server name = Arena", "button Start Server");
	}

	static string Connect(string name)
	{
		return Run("button Connect to Server", "type Enter Player Name = " + name, "button Connect");
	}

	[Fact]
	public void ServerSetUpShowsNameAndSpawnsPlayer()
	{
		// The port is left blank here; the check is that no exception text shows up.
		Assert.DoesNotContain("Exception", Run("button Setup Server", "type Enter Server port number ="));
		string shown = Run("type Enter Server name = Arena", "button Start Server");
		Assert.Contains("Server Name: Arena", shown);
		Assert.Contains("Number of Players connected: 0", shown);
		Assert.Equal("Arena", PlayerPrefs.GetString("ServerName"));
		// The server spawns a player that it owns itself.
		Assert.True(GameObject.Find("Player(Clone)").GetComponent<NetworkView>().isMine);
	}

	[Fact]
	public void PlayersJoinAndLeave()
	{
		StartServer();
		string joined = Run("join");
		Assert.Contains("TellPlayerServerName(Arena) sent to player", joined);
		Assert.Contains("Number of Players connected: 1", joined);
		// The id of the one connection made by join is passed back to leave.
		Assert.Contains("Number of Players connected: 0", Run("leave " + Network.connections[0]));
	}

	[Fact]
	public void EmptyNameConnectsAsPlayerAndChatKeepsTen()
	{
		Assert.DoesNotContain("Exception", Run("button Connect to Server", "type Enter Port number ="));
		Connect("");
		Assert.Equal(NetworkPeerType.Client, Network.peerType);
		// An empty name is saved as Player.
		Assert.Equal("Player", PlayerPrefs.GetString("PlayerName"));
		Assert.NotNull(GameObject.Find("Player(Clone)"));
		for(int i = 0; i <= 10; i++) Run("type = line " + i, "button Send");
		string screen = Run("frames 1");
		Assert.DoesNotContain("Player: line 0\n", screen);
		Assert.True(screen.IndexOf("Player: line 1\n") < screen.IndexOf("Player: line 10\n"));
	}

	[Fact]
	public void ClientWindowDisconnectsAndReloadsWithSavedNames()
	{
		StartServer();
		Run("button Shutdown Server", "frames 1");
		Connect("Bob");
		string window = Run("key Escape");
		Assert.Contains("Connected to Server: Arena", window);
		Assert.Contains("Average Ping: 0", window);
		Run("button Disconnect");
		Assert.Equal(NetworkPeerType.Disconnected, Network.peerType);
		Assert.Null(GameObject.Find("Player(Clone)"));
		// Names saved on the earlier runs show as defaults in brackets.
		Assert.Contains("Enter Player Name: [Bob]", Run("button Connect to Server"));
		Assert.Contains("Enter Server name: [Arena]", Run("button Back", "button Setup Server"));
	}

	[Fact]
	public void SidescrollerRunsAndJumpsOncePerPressWhenGrounded()
	{
		StartServer();
		GameObject player = GameObject.Find("Player(Clone)");
		Run("axis Horizontal 1", "axis Jump 1", "frames 3");
		// Three frames with Jump held give only one jump: x is the run speed 10, y is 14.
		Assert.Equal(new Vector2(10, 14), player.rigidbody2D.velocity);
		Run("axis Jump 0", "axis Jump 1");
		// Releasing and pressing again while grounded adds a second 14.
		Assert.Equal(28, player.rigidbody2D.velocity.y);
		player.transform.position = new Vector3(0, 5, 0);
		Run("axis Jump 0", "axis Jump 1");
		// Lifted to y 5, a new press adds nothing.
		Assert.Equal(28, player.rigidbody2D.velocity.y);

		GameObject prefab = GameObject.Find("Network").GetComponent<SpawnScript>().player;
		GameObject other = (GameObject)Object.Instantiate(prefab, new Vector3(), Quaternion.identity);
		// A further copy of the player prefab starts with its control disabled.
		Assert.False(other.GetComponent<SidescrollerControl>().enabled);
	}

	[Fact]
	public void EscapePausesAndContinueResumes()
	{
		// A scale other than 1 shows that Continue restores the earlier value rather than a
		// default.
		Time.timeScale = 0.5f;
		Assert.Contains("[Continue]", Run("key Escape"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Run("button Continue");
		Assert.Equal(0.5f, Time.timeScale);
		Assert.False(AudioListener.pause);
		// A second Escape resumes just as Continue does.
		Run("key Escape", "key Escape");
		Assert.Equal(0.5f, Time.timeScale);
	}

	[Fact]
	public void EnteringGoalCompletesLevel()
	{
		Assert.Contains("Level Complete", Run("enter Goal"));
		// Only entering prints the message; staying and leaving do not.
		Assert.DoesNotContain("Level Complete", Run("stay Goal", "exit Goal"));
	}

	[Fact]
	public void ClickMovesSeekerRoundWallAndNotBeyondFence()
	{
		// The only way round the wall is over its top, at (6, 19)
		Assert.Contains("-> (6.00, 19.00, 0.00)", Run("click 10 12"));
		// Enough frames for the seeker to walk the whole path to the clicked point.
		Run("frames 300");
		Assert.Equal(new Vector3(10, 12, 0), GameObject.Find("Seeker").transform.position);
		// Beyond the fence no path exists, so the seeker does not move.
		Assert.Contains("Couldn't find a valid path.", Run("click 18 12", "frames 50"));
		Assert.Equal(new Vector3(10, 12, 0), GameObject.Find("Seeker").transform.position);
	}
}
