/// <summary>
/// Four sequential values: NONE is zero, USED one, SAVED two and ALL three.
/// </summary>
public enum eSlotStatus
{
    NONE = 0,
    USED,
    SAVED,
    ALL
}
