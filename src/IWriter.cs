/*
 * Adds nothing to ISerializer, so it builds the same node tree.
 */
using UnityEngine;

public class IWriter : ISerializer
{
}
