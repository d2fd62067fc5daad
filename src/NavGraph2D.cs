using UnityEngine;

/// <summary>
/// Builds a grid nav graph from its position; points blocked by an obstacle get no node.
/// </summary>
public class NavGraph2D : MonoBehaviour
{
	public int width = 10;
	public int height = 10;
	public float spacing = 1;
	public LayerMask obstacles;
	public NavGraph<GraphNode2D> navGraph;
	
	void Awake()
	{
		navGraph = new NavGraph<GraphNode2D>();
		int[,] ids = new int[width, height];
		for(int x = 0; x < width; x++)
		{
			for(int y = 0; y < height; y++)
			{
				ids[x, y] = -1;
				Vector2 pos = new Vector2(transform.position.x + x * spacing, transform.position.y + y * spacing);
				if(Physics2D.OverlapCircle(pos, spacing / 2, obstacles))
					continue;
				
				ids[x, y] = navGraph.AddNode(new GraphNode2D(navGraph.nodeCount, pos));
				
				// Join to the left and lower neighbours
				if(x > 0) Join(ids[x - 1, y], ids[x, y]);
				if(y > 0) Join(ids[x, y - 1], ids[x, y]);
			}
		}
	}
	
	// Joins two nodes both ways, the distance as cost
	void Join(int a, int b)
	{
		if(a < 0)
			return;
		
		float cost = (navGraph.GetNode(a).pos - navGraph.GetNode(b).pos).magnitude;
		navGraph.AddEdge(new GraphEdge(a, b, cost));
		navGraph.AddEdge(new GraphEdge(b, a, cost));
	}
}
