using UnityEngine;

public static class DebugDraw
{
	/// <summary>
	/// Draws a line with a two stroke head at its end.
	/// </summary>
	public static void DrawArrow(Vector3 from, Vector3 to, Color color)
	{
		Vector3 back = (from - to) * 0.2f;
		Vector3 side = new Vector3(-back.y, back.x, 0) * 0.5f;
		Debug.DrawLine(from, to, color);
		Debug.DrawLine(to, to + back + side, color);
		Debug.DrawLine(to, to + back - side, color);
	}
}
