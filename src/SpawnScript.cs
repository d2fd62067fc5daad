using UnityEngine;

public class SpawnScript : MonoBehaviour {
	
	public GameObject player;
	int playerGroup;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnConnectedToServer() 
	{
		// Both the connecting client and the starting server spawn their own player, so each peer
		// owns one.
		Network.Instantiate(player, transform.position, transform.rotation, playerGroup);
	}
	
	void OnServerInitialized() 
	{
		Network.Instantiate(player, transform.position, transform.rotation, playerGroup);
	}
}
