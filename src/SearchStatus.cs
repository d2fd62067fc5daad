using UnityEngine;


/// <summary>
/// Returned by Behaviors to represent it's status.
/// </summary>
public enum SearchStatus
{
    /// <summary>
    /// Running means the behavior has not finished and should be ticked again.
    /// </summary>
    Success = 0,
    Failure = 1,
    Running = 2
}
