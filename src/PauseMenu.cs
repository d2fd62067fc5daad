using UnityEngine;

public class PauseMenu : MonoBehaviour
{
	///-------------------------
	delegate void Method();
	private bool IsPaused;
	private float TimeScale;
	
	///-------------------------
	void Start()
	{}

	
	///-------------------------
	/// Poll for the cancelation of the menu
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape toggles between pause and resume.
			Method method = IsPaused ? UnPauseGame : PauseGame;
			method();
		}
	}

	///-------------------------
	/// Spawn the Gui for the pause menu
	void OnGUI()
	{
		if(!IsPaused)
			return;
		
		BeginPage (200, 200);			

		if(GUILayout.Button("Continue")) 
			UnPauseGame();	

		if(GUILayout.Button("Options")) 
		{}	
		
		if(GUILayout.Button("Quit")) 
		{}	
		
		EndPage ();
	}

	///-------------------------
	/// Pause the game
	void PauseGame() 
	{
		IsPaused = true;
		// The prior scale is kept so resuming restores it rather than forcing 1.
		TimeScale = Time.timeScale;
		
		Time.timeScale = 0;
		AudioListener.pause = true;
		
		SendGlobalObjectMessage("OnPauseGame");
	}
	/// -----------------------
	/// Resume the game
	void UnPauseGame()
	{
		IsPaused = false;
		
		Time.timeScale = TimeScale;
		AudioListener.pause = false;
		
		SendGlobalObjectMessage("OnResumeGame");
	}
	
	/// Begin a new pause menu page
	void BeginPage( int width, int height )
	{
			// Centres the area: for a 1000-wide screen and width 200, left is 400.
			GUILayout.BeginArea( new Rect((Screen.width - width)/2, (Screen.height - height)/2, width, height) );	
	}
	
	/// End a pause menu page
	void EndPage()
	{
		GUILayout.EndArea();
	}
	
	/// Send a pause and resume message to all gameobjects.
	/// Helpful for cutting off update functions we don't want to happen when the game is paused
	void SendGlobalObjectMessage( string name )
	{
		// Only active objects are found, so inactive ones get no pause or resume message.
		Object[] objs = GameObject.FindObjectsOfType (typeof(GameObject));
		int i = 0;
		int l = objs.Length;
		GameObject go = null;
		for(; i < l; i++)
		{
			go = (GameObject)objs[i];
			go.SendMessage(name, SendMessageOptions.DontRequireReceiver);	
		}
	}
}
