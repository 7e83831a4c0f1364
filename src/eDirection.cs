/// <summary>
/// NONE is explicitly zero; Horizontal and Vertical follow as one and two.
/// </summary>
public enum eDirection
{
    NONE = 0,
    Horizontal, 
    Vertical	
}
