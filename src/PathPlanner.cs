using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// An open list entry: a node and its estimated total cost.
/// </summary>
public class PathCost
{
	public int index;
	public float cost;
	
	public PathCost(int index, float cost)
	{
		this.index = index;
		this.cost = cost;
	}
}

public class PathCostComparator : IComparator<PathCost>
{
	// Lower cost first
	public override bool Compare(PathCost a, PathCost b)
	{
		return a.cost < b.cost;
	}
}

/// <summary>
/// Plans paths on the nav graph with A* and reports them through its callbacks.
/// </summary>
public class PathPlanner : MonoBehaviour
{
	public delegate void SuccessMethod(List<GraphEdge> path);
	public delegate void FailureMethod();
	
	public SuccessMethod OnSuccess;
	public FailureMethod OnFailure;
	
	private NavGraph<GraphNode2D> _graph;
	
	void Start()
	{
		_graph = GameObject.Find("NavGraph2D").GetComponent<NavGraph2D>().navGraph;
	}
	
	public void RequestPath(Vector2 start, Vector2 goal)
	{
		int from = Nearest(start);
		int to = Nearest(goal);
		int count = _graph.nodeCount;
		
		// Cost so far, and the edge each reached node was reached by
		float[] cost = new float[count];
		GraphEdge[] via = new GraphEdge[count];
		bool[] closed = new bool[count];
		IndexedPriorityQueue<PathCost, PathCostComparator> open = new IndexedPriorityQueue<PathCost, PathCostComparator>(count);
		if(from >= 0)
			open.Insert(from, new PathCost(from, 0));
		
		while(!open.empty)
		{
			int node = open.Pop().index;
			closed[node] = true;
			if(node == to)
			{
				List<GraphEdge> path = new List<GraphEdge>();
				for(int n = to; n != from; n = via[n].from)
					path.Insert(0, via[n]);
				if(OnSuccess != null)
					OnSuccess(path);
				return;
			}
			
			foreach(GraphEdge edge in _graph.GetEdges(node))
			{
				float g = cost[node] + edge.cost;
				bool seen = via[edge.to] != null;
				if(closed[edge.to] || (seen && g >= cost[edge.to]))
					continue;
				
				cost[edge.to] = g;
				via[edge.to] = edge;
				// Straight line distance to the goal as the estimate
				PathCost entry = new PathCost(edge.to, g + (_graph.GetNode(edge.to).pos - _graph.GetNode(to).pos).magnitude);
				if(seen)
					open.Update(edge.to, entry);
				else
					open.Insert(edge.to, entry);
			}
		}
		
		if(OnFailure != null)
			OnFailure();
	}
	
	// The index of the node nearest to the point, or -1 in an empty graph
	private int Nearest(Vector2 point)
	{
		int nearest = -1;
		float best = float.MaxValue;
		for(int i = 0; i < _graph.nodeCount; i++)
		{
			float dist = (_graph.GetNode(i).pos - point).magnitude;
			if(dist < best)
			{
				best = dist;
				nearest = i;
			}
		}
		return nearest;
	}
}
