/// <summary>
/// Node type.
/// </summary>
public enum ISerializerNodeType
{
    UNKNOWN,
    ROOT,
    OBJECT,
    VALUE,
    /// <summary>
    /// COUNT follows the real kinds, so its value equals how many come before it.
    /// </summary>
    COUNT
}
