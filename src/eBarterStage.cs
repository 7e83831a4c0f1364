/// <summary>
/// Mark of a prize row of the free-prize list (rExchange.select); nothing fixes the values, numbered from 0 in first-use order.
/// </summary>
public enum eBarterStage
{
    NONE = 0,
    SELECT = 1,
    DOUBLE = 2,
    SPECIL = 3,
}
