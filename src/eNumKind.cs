/// <summary>
/// Four sequential values: NONE is zero, ALL one, HIDE two and LITE three.
/// </summary>
public enum eNumKind
{
    NONE = 0,
    ALL,
    HIDE,
    LITE
}
