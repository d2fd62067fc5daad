/*
 * Checks the helper library one piece at a time: an XML save tree written and read back, an
 * indexed priority queue, type classification, a singleton, a component injector, a null-safe
 * delegate, a grid path planner over box colliders, and a queue of blocking moves. Each test
 * builds its objects in the shared engine scene, which the constructor empties first.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

// Scripts and scenes share the engine's static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Makes the queue pop its smallest key first, as the ascending result in the queue test shows.
/// </summary>
public class Less : IComparator<float>
{
	public override bool Compare(float a, float b) { return a < b; }
}

public class HelperTests
{
	public HelperTests()
	{
		// xUnit makes a new instance for each test, so objects left by an earlier test, such as
		// the planner's boxes, are gone before this one starts.
		GameObject.scene.Clear();
		Time.timeScale = 1;
	}

	[Fact]
	public void XmlTreeReadsBack()
	{
		IWriter writer = new IWriter();
		writer.StartObject("save");
		writer.AddValue("level", 3);
		writer.StartObject("player");
		writer.AddValue("name", "Bob");
		writer.EndObject();
		writer.EndObject();
		// An empty object and a value written after the save object closes both land at the root.
		writer.StartObject("options");
		writer.EndObject();
		writer.AddValue("version", 2);
		string file = Path.GetTempFileName();
		new XmlFileSerializer().Write(writer, file);

		IReader reader = new IReader();
		new XmlFileSerializer().Read(reader, file);
		ISerializerNode save = reader.GetRootNode().Children["save"];
		Assert.Equal("3", save.Values["level"]);
		Assert.Equal("Bob", save.Children["player"].Values["name"]);
		Assert.Same(save, save.Children["player"].ParentNode);
		Assert.True(reader.GetRootNode().Children.ContainsKey("options"));
		Assert.Equal("2", reader.GetRootNode().Values["version"]);
		Assert.False(reader.GetRootNode().Children.ContainsKey("version"));
	}

	[Fact]
	public void QueuePopsInOrderAndAfterUpdate()
	{
		IndexedPriorityQueue<float, Less> queue = new IndexedPriorityQueue<float, Less>(4);
		float[] keys = { 5, 1, 3, 4 };
		for(int i = 0; i < keys.Length; i++) queue.Insert(i, keys[i]);
		// One key is lowered (5 to 2) and one raised (1 to 6), so both directions of Update must
		// reorder the queue; popping then yields 2, 3, 4, 6.
		queue.Update(0, 2);
		queue.Update(1, 6);
		List<float> popped = new List<float>();
		while(!queue.empty) popped.Add(queue.Pop());
		Assert.Equal(new float[] { 2, 3, 4, 6 }, popped);
	}

	[Fact]
	public void IsPrimitiveTakesBuiltInAndSimpleTypes()
	{
		Assert.True(TypeInfo.IsPrimitive(typeof(int)));
		Assert.True(TypeInfo.IsPrimitive(typeof(string)));
		Assert.True(TypeInfo.IsPrimitive(typeof(System.DateTime)));
		Assert.True(TypeInfo.IsPrimitive(typeof(ISerializerNodeType)));
		Assert.False(TypeInfo.IsPrimitive(typeof(List<int>)));
	}

	[Fact]
	public void SingletonGivesOneInstance()
	{
		Assert.Same(ISingleton<StringBuilder>.instance, ISingleton<StringBuilder>.instance);
	}

	[Fact]
	public void InjectorForwardsToItsObject()
	{
		GameObject go = new GameObject("Goal");
		ObjectInjector injector = new ObjectInjector();
		injector.SetObject(go);
		// The component is created from its type name and attached to the object given to
		// SetObject.
		Component trigger = injector.AddComponent("Trigger");
		Assert.Same(go.GetComponent<Trigger>(), trigger);
		Assert.NotNull(((Trigger)trigger).Begin);
		Assert.Same(go.collider2D, injector.GetComponent<BoxCollider2D>());
		injector.name = "Zone";
		Assert.Equal("Zone", go.name);
	}

	[Fact]
	public void SafeDelegateSkipsUnsetMethod()
	{
		int calls = 0;
		SafeDelegate<int> safe = new SafeDelegate<int>();
		// Runs with no method set; it must neither throw nor count, so the total is only the later
		// 2.
		safe.Execute(1);
		safe.Method = a => calls += a;
		safe.Execute(2);
		Assert.Equal(2, calls);
	}

	static void Box(Vector2 position, Vector2 size)
	{
		GameObject box = new GameObject("Box");
		// Layer 9 matches the planner's obstacle mask, and OverlapCircle measures the box as
		// centred on this position.
		box.layer = 9;
		box.transform.position = position;
		box.AddComponent<BoxCollider2D>().size = size;
	}

	[Fact]
	public void PlannerGoesRoundWallAndFailsBeyondFence()
	{
		// A 7 by 5 grid; the wall at x 2 is open at the top, the fence at x 5 is not
		Box(new Vector2(2, 1.5f), new Vector2(0.2f, 3.4f));
		// The fence spans y -1 to 5 and so covers every row; the wall spans -0.2 to 3.2, which
		// leaves only row 4 open.
		Box(new Vector2(5, 2), new Vector2(0.2f, 6));
		GameObject nav = new GameObject("NavGraph2D");
		// Width, height and mask are all in place before the object is activated.
		nav.SetActive(false);
		NavGraph2D graph = nav.AddComponent<NavGraph2D>();
		graph.width = 7;
		graph.height = 5;
		graph.obstacles = 1 << 9;
		nav.SetActive(true);
		PathPlanner planner = new GameObject("Seeker").AddComponent<PathPlanner>();
		planner.Message("Start");
		List<GraphEdge> path = null;
		int failures = 0;
		planner.OnSuccess += found => path = found;
		planner.OnFailure += () => failures++;

		// The request answers before returning, so path is set by the next line; the goal at x 3.1
		// ends on the node at x 3.
		planner.RequestPath(new Vector2(0, 0), new Vector2(3.1f, 0));
		NavGraph<GraphNode2D> nodes = graph.navGraph;
		Assert.Equal(new Vector2(0, 0), nodes.GetNode(path[0].from).pos);
		Assert.Equal(new Vector2(3, 0), nodes.GetNode(path[path.Count - 1].to).pos);
		for(int i = 1; i < path.Count; i++) Assert.Equal(path[i - 1].to, path[i].from);
		Assert.Contains(path, edge => nodes.GetNode(edge.to).pos.Equals(new Vector2(2, 4)));
		// Eleven edges match four steps up, three across along row 4 and four down.
		Assert.Equal(11, path.Count);

		planner.RequestPath(new Vector2(0, 0), new Vector2(6, 0));
		// The fence closes every row, so this request fails, once.
		Assert.Equal(1, failures);
	}

	[Fact]
	public void BlockingMovesRunInOrder()
	{
		GameObject go = new GameObject("Seeker");
		ActionComponent actions = go.AddComponent<ActionComponent>();
		// Block makes the second move wait, so y stays 0 until the first one finishes.
		actions.PushBack(new MoveTo(go.transform, 0.1f, new Vector3(1, 0, 0)).Block());
		actions.PushBack(new MoveTo(go.transform, 0.1f, new Vector3(1, 1, 0)).Block());
		for(int i = 0; i < 3; i++) actions.Message("Update");
		Assert.Equal(0, go.transform.position.y);
		Assert.InRange(go.transform.position.x, 0.5f, 0.7f);
		for(int i = 0; i < 17; i++) actions.Message("Update");
		Assert.Equal(new Vector3(1, 1, 0), go.transform.position);
	}
}
