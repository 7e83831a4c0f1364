/// <summary>
/// Which delivery-time check button was pressed (the buttons carry 1 and 2).
/// </summary>
public enum eCheckTimeKind
{
    Day = 1,
    Night = 2,
}
