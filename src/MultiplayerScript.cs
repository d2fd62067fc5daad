/*
 * Runs a session on Unity's legacy Network API through immediate-mode GUI. While the peer is
 * disconnected, OnGUI shows a window for hosting a server or joining one. Once connected, it shows
 * a shared chat window, plus a status window on the server or, after Escape is pressed, a
 * disconnect window on a client. Server and player names persist in PlayerPrefs between runs. The
 * server sends its name to each joining client by RPC, chat lines are broadcast buffered to all
 * peers, and losing the server reloads the current level.
 */
using UnityEngine;

//Multiplayer Instantiation NEW type NETWORK
public class MultiplayerScript : MonoBehaviour {
	
	/// <summary>
	/// Passed to Network.InitializeServer as its NAT punchthrough flag.
	/// </summary>
	private bool useNAT = false; //Create servers behind firewall or router
	
	private string ipAddress = "";
	private string port = "";
	
	public string playerName;
	public string serverNameForClient;
	string titleMessage = "TitleMessage";
	string connectToIP = "127.0.0.1";
	int connectionPort = 8003;
	/// <summary>
	/// Passed to Network.InitializeServer as the connection limit.
	/// </summary>
	int numberOfPlayers = 10;
	public string serverName = "DefaultServer";
	
	/// <summary>
	/// These two flags choose which panel ConnectWindow draws; when both are false it shows the
	/// main buttons.
	/// </summary>
	bool iWantToSetupAServer = false;
	bool iWantToConnectToAServer = false;
	
	//Gui Display Setups
	Rect connectionWindowRect;
	int connectionWindowWidth = 400;
	int connectionWindowHeight = 280;
	int leftIndent;
	int topIndent;
	int buttonHeight = 60;
	
	//Disconnect Menu Functions NEW type GUI
	Rect serverDisWindowRect;
	int serverDisWindowWidth = 300;
	int serverDisWindowHeight = 150;
	int serverDisWindowLeftIndent = 10;
	int serverDisWindowTopIndent = 10;
	
	Rect clientDisWindowRect;
	int clientDisWindowWidth = 300;
	int clientDisWindowHeight = 170;
	
	bool showDisconnectWindow  = false;
	
	//Client Chat NEW type GUI
	Rect clientChatWindowRect;
	int clientChatWindowWidth = 400;
	int clientChatWindowHeight = 300;
	int clientChatWindowTopIndent = 300;
	int clientChatWindowLeftIndent = 10;
	
	/// <summary>
	/// Holds the ten newest chat lines, with the newest at index 0; ChatWindow draws from the last
	/// index down, so the newest line appears at the bottom.
	/// </summary>
	string[] chatLog = new string[10];
	string message = "Insert words here";
	
	
	void Start() {
		// PlayerPrefs.GetString returns an empty string for a missing key, so a first run falls
		// back to the default name.
		string getServerName = PlayerPrefs.GetString("ServerName");
		if(getServerName != string.Empty) {
			serverName = getServerName;
		} else {
			serverName = "Server";	
		}
		
		string getPlayerName = PlayerPrefs.GetString("PlayerName");
		if(getPlayerName != string.Empty) {
			playerName = getPlayerName;	
		} else {
			playerName = "Player";	
		}
	}
	
	void Update() {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			showDisconnectWindow = !showDisconnectWindow;	
		}
	}
	
	void ConnectWindow(int windowID) {
		GUILayout.Space(15);
		
		if(!iWantToSetupAServer && !iWantToConnectToAServer) {
			if(GUILayout.Button("Setup Server", GUILayout.Height(buttonHeight))) {
				iWantToSetupAServer = true;	
			}
			
			GUILayout.Space(10);
			
			if(GUILayout.Button("Connect to Server", GUILayout.Height(buttonHeight))) {
				iWantToConnectToAServer = true;	
			}
			
			GUILayout.Space(10);
			
			// Exit is hidden in the editor and the web player, where Application.Quit has no
			// effect.
			if(!Application.isWebPlayer && !Application.isEditor) {
				if(GUILayout.Button("Exit", GUILayout.Height(buttonHeight))) {
					Application.Quit();
				}	
			}
		}
		
		if(iWantToSetupAServer) {
			GUILayout.Label("Enter Server name");
			serverName = GUILayout.TextField(serverName);
			GUILayout.Space(5);
			
			GUILayout.Label("Enter Server port number");
			// An empty or non-numeric field keeps the last port.
			if(int.TryParse(GUILayout.TextField(connectionPort.ToString()), out int typedPort)) connectionPort = typedPort;
			
			GUILayout.Space(10);
			if(GUILayout.Button("Start Server", GUILayout.Height(30))) {
				Network.InitializeServer(numberOfPlayers, connectionPort, useNAT);
				PlayerPrefs.SetString("ServerName", serverName);
				// Clearing the flag returns this window to its main buttons if it is shown again.
				iWantToSetupAServer = false;
			}
			
			if(GUILayout.Button("Back", GUILayout.Height(30))) {
				iWantToSetupAServer = false;	
			}
		}
		
		if(iWantToConnectToAServer) {
			GUILayout.Label("Enter Player Name");
			playerName = GUILayout.TextField(playerName);
			GUILayout.Space(5);
			
			GUILayout.Label("Enter IP Address");
			connectToIP = GUILayout.TextField(connectToIP);
			GUILayout.Space(5);
			
			GUILayout.Label("Enter Port number");
			// Same parse as the server port field: an empty or non-numeric entry keeps the last port.
			if(int.TryParse(GUILayout.TextField(connectionPort.ToString()), out int typedPort)) connectionPort = typedPort;
			GUILayout.Space (5);
			
			if(GUILayout.Button("Connect", GUILayout.Height(25))) {
				// An empty name is replaced with "Player" before connecting, and the name is saved
				// for the next Start.
				if(playerName == string.Empty) {playerName = "Player";}
				if(playerName != string.Empty) {
					Network.Connect(connectToIP, connectionPort);
					PlayerPrefs.SetString("PlayerName", playerName);
				}
			}
		
			GUILayout.Space(5);
			
			if(GUILayout.Button("Back", GUILayout.Height(25))) {
				iWantToConnectToAServer = false;	
			}
		}
	}
	
	void OnDisconnectedFromServer () {
		// Reloading the current level resets the scene and this script's GUI state to the
		// disconnected menu.
		Application.LoadLevel(Application.loadedLevel);
	}
	
	void OnPlayerDisconnected(NetworkPlayer networkPlayer) {
		// Drops that player's buffered RPCs so later joiners don't replay them, then destroys the
		// objects that player network-instantiated.
		Network.RemoveRPCs(networkPlayer);
		Network.DestroyPlayerObjects(networkPlayer);
	}
	
	void OnPlayerConnected(NetworkPlayer networkPlayer) {
		// Sent only to the joining player, so each client's serverName matches the host's.
		networkView.RPC("TellPlayerServerName", networkPlayer, serverName);
	}
	
	void ClientDisconnectWindow(int windowID) {
		//Info
		GUILayout.Label("Connected to Server: " + serverName);
		// On a client, connections[0] is the server.
		GUILayout.Label("Average Ping: " + Network.GetAveragePing(Network.connections[0]));
		GUILayout.Space(7);
		//Buttons
		if(GUILayout.Button("Disconnect", GUILayout.Height(25))) {
			Network.Disconnect();
		}
		GUILayout.Space(5);
		if(GUILayout.Button ("Return to game", GUILayout.Height(25))) {
			showDisconnectWindow = false;	
		}
	}
	
	[RPC]
	void TellPlayerServerName(string servername) {
		serverName = servername;
	}
	
	//Server Window Info
	void ServerDisconnectWindow(int windowID) {
		GUILayout.Label("Server Name: " + serverName);
		GUILayout.Label("Number of Players connected: " + Network.connections.Length);
		// With no clients connected, the connections array is empty, so the ping line is skipped.
		if(Network.connections.Length >= 1) {
			GUILayout.Label("Average Ping: " + Network.GetAveragePing(Network.connections[0]));	
		}
		if(GUILayout.Button("Shutdown Server")) {
			Network.Disconnect();
		}
	}
	
	void ChatWindow(int windowID) {
		for(int i = chatLog.Length - 1; i >= 0; i--) {
			GUILayout.Label(chatLog[i]);
			GUILayout.Space(5);	
		}
		
		message = GUILayout.TextField(message);
		// A newline in the field also sends the message, the same as pressing Send.
		if(GUILayout.Button("Send") || message.Contains("\n")) {
			// AllBuffered runs AddChatMessage on every peer, including the sender, and buffers the
			// call so players who join later receive earlier lines.
			networkView.RPC("AddChatMessage", RPCMode.AllBuffered, playerName + ": " + message);
			message = string.Empty;
		}
	}
	
	[RPC]
	void AddChatMessage(string newMessage) {
		BumpMessages();
		chatLog[0] = newMessage;
	}
	
	void BumpMessages() {
		// Copies from the end toward the front so each line moves one slot older before it is
		// overwritten; with A and B in slots 0 and 1, slots 0 to 2 become A, A, B, and the line in
		// slot 9 is dropped.
		for(int i = chatLog.Length - 1; i > 0; i--) {
			chatLog[i] = chatLog[i-1];	
		}
	}
	
	void OnGUI() {
		if(Network.peerType == NetworkPeerType.Disconnected) {
			// Centres the window; for example, a 1024-pixel-wide screen gives 512 - 200 = 312.
			leftIndent = Screen.width/2 - connectionWindowWidth/2;
			topIndent = Screen.height/2 - connectionWindowHeight/2;
			connectionWindowRect = new Rect(leftIndent, topIndent, connectionWindowWidth, connectionWindowHeight);
			// Each window uses its own ID from 0 to 3, and GUILayout.Window needs distinct IDs to
			// keep the windows apart.
			connectionWindowRect = GUILayout.Window(0, connectionWindowRect, ConnectWindow, titleMessage);
		} else {
			clientChatWindowRect = new Rect(clientChatWindowLeftIndent, clientChatWindowTopIndent, clientChatWindowWidth, clientChatWindowHeight);
			clientChatWindowRect = GUILayout.Window(3, clientChatWindowRect, ChatWindow, string.Empty);
		}
		
		if(Network.peerType == NetworkPeerType.Server) {
			serverDisWindowRect = new Rect(serverDisWindowLeftIndent, serverDisWindowTopIndent, serverDisWindowWidth, serverDisWindowHeight);
			serverDisWindowRect = GUILayout.Window(1, serverDisWindowRect, ServerDisconnectWindow, string.Empty);
		}
		
		// The client window depends on the Escape toggle from Update as well as on being a client.
		if(Network.peerType == NetworkPeerType.Client && showDisconnectWindow) {
			clientDisWindowRect = new Rect(Screen.width/2 - clientDisWindowWidth/2, Screen.height/2 - clientDisWindowHeight/2, clientDisWindowWidth, clientDisWindowHeight);
			clientDisWindowRect = GUILayout.Window(2, clientDisWindowRect, ClientDisconnectWindow, string.Empty);
		}
	}
} //END OF SCRIPT
