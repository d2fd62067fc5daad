/*
 * Serializable enum with the size limits MINSIZE and MAXSIZE plus TRANUP and TRANDOWN.
 */
using UnityEngine;

[System.Serializable]
public enum ScaleState
{
    MINSIZE,
    MAXSIZE,
    TRANUP,
    TRANDOWN
}
