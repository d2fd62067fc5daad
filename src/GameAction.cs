/// <summary>
/// An action run by an ActionComponent, once a frame until it is done.
/// </summary>
public abstract class GameAction
{
	public bool blocking;
	public bool done;
	
	// Holds back the actions queued behind this one until it is done
	public GameAction Block()
	{
		blocking = true;
		return this;
	}
	
	public abstract void Update();
}
