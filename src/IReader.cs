/*
 * Subclass of ISerializer that adds no members, so it builds the same node tree.
 */
using UnityEngine;

public class IReader : ISerializer
{
}
