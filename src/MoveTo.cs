using UnityEngine;

/// <summary>
/// Moves a transform in a straight line to a point over a duration, from where it is when the move starts.
/// </summary>
public class MoveTo : GameAction
{
	private Transform _transform;
	private float     _duration;
	private float     _time;
	private Vector3   _from;
	private Vector3   _to;
	private bool      _started;
	
	public MoveTo(Transform transform, float duration, Vector3 to)
	{
		_transform = transform;
		_duration = duration;
		_to = to;
	}
	
	public override void Update()
	{
		if(!_started)
		{
			_from = _transform.position;
			_started = true;
		}
		
		_time += Time.deltaTime;
		done = _time >= _duration;
		_transform.position = done ? _to : _from + (_to - _from) * (_time / _duration);
	}
}
