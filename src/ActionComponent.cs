using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs queued actions in order; a blocking action holds back all behind it until it is done.
/// </summary>
public class ActionComponent : MonoBehaviour
{
	private List<GameAction> _actions = new List<GameAction>();
	
	public void PushBack(GameAction action)
	{
		_actions.Add(action);
	}
	
	public void Clear()
	{
		_actions.Clear();
	}
	
	void Update()
	{
		int i = 0;
		while(i < _actions.Count)
		{
			GameAction action = _actions[i];
			action.Update();
			if(action.done)
				_actions.RemoveAt(i);
			else if(action.blocking)
				break;
			else
				i++;
		}
	}
}
