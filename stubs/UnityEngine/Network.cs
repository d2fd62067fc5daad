// Stand-in for Unity's network in one process: this peer is the server or a client at once, remote players are
// added by the host, and what is sent to them is printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum NetworkPeerType { Disconnected, Server, Client }

	public enum RPCMode { All, AllBuffered }

	[AttributeUsage(AttributeTargets.Method)]
	public class RPC : Attribute
	{
	}

	public class NetworkPlayer
	{
		int id;

		public NetworkPlayer(int id) { this.id = id; }

		public override string ToString() { return id.ToString(); }
	}

	public class NetworkView : Behaviour
	{
		public NetworkPlayer owner;

		public bool isMine { get { return owner == Network.player; } }

		public void RPC(string name, RPCMode mode, params object[] args)
		{
			if(mode == RPCMode.AllBuffered) Network.buffered.Add(new Network.Call { sender = Network.player, view = this, name = name, args = args });
			// Only the first argument reaches the method, where Unity passes every argument of the
			// call.
			gameObject.SendMessage(name, args.Length > 0 ? args[0] : null);
		}

		public void RPC(string name, NetworkPlayer target, params object[] args)
		{
			// Only logs, where Unity sends the call to that player.
			Debug.Log("RPC " + name + "(" + string.Join(", ", args) + ") sent to player " + target);
		}
	}

	public static class Network
	{
		internal class Call
		{
			public NetworkPlayer sender;
			public NetworkView view;
			public string name;
			public object[] args;
		}

		internal static List<Call> buffered = new List<Call>();
		static int lastPlayer;

		public static NetworkPlayer player = new NetworkPlayer(0);
		public static NetworkPeerType peerType;
		public static NetworkPlayer[] connections = new NetworkPlayer[0];

		/// <summary>
		/// The arguments are ignored; Unity opens a server on the port.
		/// </summary>
		public static void InitializeServer(int connections, int listenPort, bool useNat)
		{
			peerType = NetworkPeerType.Server;
			SendToAll("OnServerInitialized", null);
		}

		// The server is at the address at once.
		public static void Connect(string IP, int remotePort)
		{
			peerType = NetworkPeerType.Client;
			connections = new NetworkPlayer[] { new NetworkPlayer(++lastPlayer) };
			SendToAll("OnConnectedToServer", null);
		}

		public static void Disconnect()
		{
			if(peerType == NetworkPeerType.Disconnected) return;
			peerType = NetworkPeerType.Disconnected;
			connections = new NetworkPlayer[0];
			buffered.Clear();
			SendToAll("OnDisconnectedFromServer", null);
		}

		// Loopback: no time passes on the way.
		public static int GetAveragePing(NetworkPlayer player) { return 0; }

		/// <summary>
		/// Made only on this peer, where Unity's call makes the object on every connected peer.
		/// </summary>
		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
		{
			GameObject copy = Object.Clone((GameObject)prefab, position, rotation);
			copy.GetComponent<NetworkView>().owner = player;
			copy.Wake();
			return copy;
		}

		public static void RemoveRPCs(NetworkPlayer player)
		{
			buffered.RemoveAll(call => call.sender == player);
		}

		public static void DestroyPlayerObjects(NetworkPlayer player)
		{
			foreach(Object view in Object.FindObjectsOfType(typeof(NetworkView)))
				if(((NetworkView)view).owner == player) Object.Destroy(((NetworkView)view).gameObject);
		}

		// The host's join: a remote player connects and is sent the buffered calls.
		public static NetworkPlayer AddPlayer()
		{
			NetworkPlayer joined = new NetworkPlayer(++lastPlayer);
			connections = new List<NetworkPlayer>(connections) { joined }.ToArray();
			SendToAll("OnPlayerConnected", joined);
			foreach(Call call in buffered) call.view.RPC(call.name, joined, call.args);
			return joined;
		}

		// The host's leave.
		public static void RemovePlayer(NetworkPlayer left)
		{
			connections = Array.FindAll(connections, p => p != left);
			SendToAll("OnPlayerDisconnected", left);
		}

		static void SendToAll(string message, object value)
		{
			foreach(GameObject go in GameObject.scene.ToArray()) go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
		}
	}
}
