using UnityEngine;


/// <summary>
/// Delegate called by Behavior Transitions to determine whether or not to transition.
/// </summary>
public delegate bool TransitionCondition(GameObject obj);
