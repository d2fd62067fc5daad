/// <summary>
/// Two wrap settings with fixed values, Once as 0 and Loop as 1.
/// </summary>
public enum GAFWrapMode
{
    Once = 0,
    Loop = 1
}
