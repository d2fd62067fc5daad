using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(PathPlanner))]
public class SearchTest : MonoBehaviour 
{
	private NavGraph<GraphNode2D>  _graph;
	private ActionComponent        _action;
	private PathPlanner            _planner;
	private List<GraphEdge>        _path;
	private Vector2                _goal;
	private Vector2                _start;
	
	void Start() 
	{
		_action = GetComponent<ActionComponent>();
		_planner = GetComponent<PathPlanner>();
		_graph = GameObject.Find("NavGraph2D").GetComponent<NavGraph2D>().navGraph;
		
		// Register our callback
		_planner.OnSuccess += this.MoveAlongPath;
		_planner.OnFailure += this.OnFailure;
	}
	
	void Update() 
	{
		if(Input.GetMouseButtonDown(0))
		{
			// Cleared so gizmos stop drawing the old path while the new one is planned.
			_path = null;
			_start = transform.position;
			_goal = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			_planner.RequestPath(_start, _goal);
		}
	}
		
	private void MoveAlongPath(List<GraphEdge> path)
	{
		_path = path;
		
		// Clear any old actions
		_action.Clear();
		
		// An empty path queues nothing; last_node below would stay null.
		if(_path.Count == 0)
			return;
		
		// Move to the first valid node on the path
		Vector3 first_pos = _graph.GetNode(_path[0].from).pos;
		float dist_to_first = (transform.position - first_pos).magnitude;
		// Each move lasts a quarter second per unit: a 2-unit gap takes 0.5 seconds.
		_action.PushBack(new MoveTo(transform, dist_to_first / 4, first_pos).Block());
		
		// Follow the path
		GraphNode2D last_node = null;
		// Each edge queues one blocking move, so moves run in path order.
		foreach(GraphEdge edge in _path)
		{
			GraphNode2D node = _graph.GetNode(edge.to);
			last_node = node;
			
			// Move a quarter second per unit of cost
			_action.PushBack(new MoveTo(transform, edge.cost / 4, node.pos).Block());
		}
		
		// Move to goal
		float dist_to_goal = (last_node.pos - _goal).magnitude;
		_action.PushBack(new MoveTo(transform, dist_to_goal / 4, _goal).Block());
	}

	private void OnFailure()
	{
		Debug.Log("Couldn't find a valid path.");
	}
	
	void OnDrawGizmos()
	{
		if(_path == null || _path.Count == 0)
			return;
		
		// Draw line to first node in path
		DebugDraw.DrawArrow(_start, _graph.GetNode(_path[0].from).pos, Color.red);
		
		// Draw lines along path
		foreach(GraphEdge edge in _path)
		{
			GraphNode2D from = _graph.GetNode(edge.from);
			GraphNode2D to = _graph.GetNode(edge.to);
			
			DebugDraw.DrawArrow(from.pos, to.pos, Color.red);
		}
		
		// Draw line to goal
		DebugDraw.DrawArrow(_graph.GetNode(_path[_path.Count - 1].to).pos, _goal, Color.red);
	}
}
