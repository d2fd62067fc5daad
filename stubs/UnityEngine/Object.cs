// Stand-in for Unity's objects, components and scene: plain lists, messages by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public class Object
	{
		internal bool destroyed;
		public string name { get; set; }

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		// Only active objects are found.
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach(GameObject go in GameObject.scene)
			{
				if(!go.activeSelf) continue;
				if(type.IsInstanceOfType(go)) found.Add(go);
				found.AddRange(go.components.FindAll(type.IsInstanceOfType));
			}
			return found.ToArray();
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Clone((GameObject)original, position, rotation);
			copy.Wake();
			return copy;
		}

		// Copies the object and its components; fields that point into the original point into the copy.
		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.layer = original.layer;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Dictionary<object, object> map = new Dictionary<object, object>();
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach(Component c in original.components)
			{
				// A shallow copy: lists and other reference fields are shared with the original,
				// where Unity copies serialized fields.
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach(Component c in copy.components)
				for(Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(c);
						if(value != null && map.ContainsKey(value)) f.SetValue(c, map[value]);
					}
			return copy;
		}

		/// <summary>
		/// Takes effect at once, where Unity destroys the object after the current frame's updates.
		/// </summary>
		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if(go != null)
			{
				GameObject.scene.Remove(go);
				foreach(Component c in go.components) c.destroyed = true;
			}
			else
				((Component)obj).gameObject.components.Remove((Component)obj);
		}
	}

	public class GameObject : Object
	{
		// The loaded scene, in the order objects were made.
		public static List<GameObject> scene = new List<GameObject>();

		internal List<Component> components = new List<Component>();
		public Transform transform;
		public int layer;
		public bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			scene.Add(this);
		}

		/// <summary>
		/// Inactive objects are found too, where Unity's GameObject.Find returns only active ones.
		/// </summary>
		public static GameObject Find(string name)
		{
			return scene.Find(go => go.name == name);
		}

		// Scripts wake when the object is active in the scene; a prefab outside it never does.
		public void SetActive(bool value)
		{
			// Awake runs again on each reactivation, where Unity calls it once per script.
			bool wake = value && !activeSelf;
			activeSelf = value;
			if(wake) Wake();
		}

		internal void Wake()
		{
			foreach(Component c in components.ToArray()) c.Message("Awake");
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(string className)
		{
			foreach(Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(className) ?? assembly.GetType("UnityEngine." + className);
				if(type != null) return AddComponent(type);
			}
			return null;
		}

		// As Unity adds a script: required components first, serializable fields filled, then Awake.
		public Component AddComponent(Type type)
		{
			foreach(RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if(GetComponent(required.m_Type0) == null) AddComponent(required.m_Type0);
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			foreach(FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
				if(f.FieldType.IsClass && f.FieldType.IsDefined(typeof(SerializableAttribute), false)
					&& f.FieldType.GetConstructor(Type.EmptyTypes) != null && f.GetValue(c) == null)
					f.SetValue(c, Activator.CreateInstance(f.FieldType));
			components.Add(c);
			if(activeSelf && scene.Contains(this)) c.Message("Awake");
			return c;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach(Component c in components.ToArray())
				received |= c.Message(methodName, value);
			if(!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public NetworkView networkView { get { return GetComponent<NetworkView>(); } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		// Calls the named method, public or not, with the arguments it takes; false where there is none.
		public bool Message(string methodName, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method == null) return false;
			object[] taken = new object[method.GetParameters().Length];
			Array.Copy(args, taken, Math.Min(args.Length, taken.Length));
			method.Invoke(this, taken);
			return true;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The first active camera, where Unity takes the camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				Object[] cameras = FindObjectsOfType(typeof(Camera));
				return cameras.Length > 0 ? (Camera)cameras[0] : null;
			}
		}

		// The screen is laid over the world one to one.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}
	}
}
