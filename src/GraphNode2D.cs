using UnityEngine;

/// <summary>
/// A graph node at a point on the plane.
/// </summary>
public class GraphNode2D
{
	// Zero based, sequential in the graph that holds it
	public int index;
	public Vector2 pos;
	
	public GraphNode2D(int index, Vector2 pos)
	{
		this.index = index;
		this.pos = pos;
	}
}
