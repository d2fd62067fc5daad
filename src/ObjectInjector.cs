/*
 * Wraps one GameObject and forwards component lookup and adding, its name, Transform and the
 * built-in physics shortcuts to it. SetObject must be called before any other member, because
 * every member reads the stored object without a check. Calling SetObject again retargets all
 * later calls to the new object.
 */
using UnityEngine;

public class ObjectInjector
{
    /// <summary>
    /// Stays null from construction until SetObject assigns it.
    /// </summary>
    private GameObject obj;

    public ObjectInjector()
    {

    }

    public void SetObject(GameObject gameObject)
    {
        obj = gameObject;
    }

    public T GetComponent<T>() where T : Component
    {
        return obj.GetComponent<T>();
    }

    /// <summary>
    /// Looks the component up by type name and returns null when the object has no component of
    /// that name.
    /// </summary>
    public Component GetComponent(string classname)
    {
        return obj.GetComponent(classname);
    }

    public T AddComponent<T>() where T : Component
    {
        return obj.AddComponent<T>();
    }

    public Component AddComponent(string classname)
    {
        return obj.AddComponent(classname);
    }

    public GameObject gameObject
    {
        get
        {
            return obj;
        }
    }

    /// <summary>
    /// The setter renames the wrapped GameObject itself, not a copy.
    /// </summary>
    public string name
    {
        get
        {
            return obj.name;
        }

        set
        {
            obj.name = value;
        }
    }

    public Transform transform
    {
        get
        {
            return obj.transform;
        }
    }

    /// <summary>
    /// Forwards Unity's shortcut property, which is null when no such component is attached.
    /// </summary>
    public Rigidbody2D rigidbody2D
    {
        get
        {
            return obj.rigidbody2D;
        }
    }

    public Rigidbody rigidbody
    {
        get
        {
            return obj.rigidbody;
        }
    }

    public Collider2D collider2D
    {
        get
        {
            return obj.collider2D;
        }
    }

    public Collider collider
    {
        get
        {
            return obj.collider;
        }
    }
}
