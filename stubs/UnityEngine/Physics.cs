// Stand-in for Unity's physics: bodies keep a velocity, boxes answer overlap queries; nothing moves by itself.
using System;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1;

		// One fixed step of the force.
		public void AddForce(Vector2 force)
		{
			velocity = velocity + force * (Time.fixedDeltaTime / mass);
		}
	}

	public class Rigidbody : Component
	{
	}

	public class Collider : Component
	{
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class Collision2D
	{
	}

	public static class Physics2D
	{
		// The first box, centred on its object, on a layer of the mask that the circle touches.
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
		{
			foreach(Object found in Object.FindObjectsOfType(typeof(BoxCollider2D)))
			{
				BoxCollider2D box = (BoxCollider2D)found;
				if((layerMask & (1 << box.gameObject.layer)) == 0) continue;
				Vector2 centre = box.transform.position;
				float dx = Math.Max(Math.Abs(point.x - centre.x) - box.size.x / 2, 0);
				float dy = Math.Max(Math.Abs(point.y - centre.y) - box.size.y / 2, 0);
				if(dx * dx + dy * dy <= radius * radius) return box;
			}
			return null;
		}
	}
}
