/// <summary>
/// NONE is explicitly zero; Center, Left and Right follow as one to three.
/// </summary>
public enum eNumAligh
{
    NONE = 0,
    Center,
    Left,
    Right
}
