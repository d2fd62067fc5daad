using System.Collections.Generic;

/// <summary>
/// A graph of nodes under zero based sequential indices, with the edges leaving each node.
/// </summary>
public class NavGraph<T>
{
	private List<T>               _nodes = new List<T>();
	private List<List<GraphEdge>> _edges = new List<List<GraphEdge>>();
	
	// Adds the node under the next index and returns it
	public int AddNode(T node)
	{
		_nodes.Add(node);
		_edges.Add(new List<GraphEdge>());
		return _nodes.Count - 1;
	}
	
	public void AddEdge(GraphEdge edge)
	{
		_edges[edge.from].Add(edge);
	}
	
	public T GetNode(int index)
	{
		return _nodes[index];
	}
	
	// The edges leaving the node
	public List<GraphEdge> GetEdges(int index)
	{
		return _edges[index];
	}
	
	public int nodeCount { get { return _nodes.Count; } }
}
