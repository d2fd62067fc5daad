using UnityEngine;

public class ISingleton<T> where T : new()
{
	// The sigleton instance internal cache
	private static T _inst;
	
	// This prevents users from making instances of this
	private ISingleton() {}
	
	// Return the instance cache, or create a new instance first
	public static T instance
	{
		get
		{
			if(_inst == null)
			{
				// For a value type default(T) is never null, so that value is used and new T()
				// only runs for reference types.
				T t = default(T);
				_inst = (t != null) ? t : new T();
			}
			return _inst;
		}
	}
}
