/// <summary>
/// A directed edge between two graph nodes, by node index.
/// </summary>
public class GraphEdge
{
	public int from;
	public int to;
	public float cost;
	
	public GraphEdge(int from, int to, float cost)
	{
		this.from = from;
		this.to = to;
		this.cost = cost;
	}
}
