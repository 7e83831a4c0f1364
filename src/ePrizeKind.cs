/// <summary>
/// JokerSlot用的PrizeKind
/// </summary>
public enum ePrizeKind
{
    /// <summary>
    /// None = 0. Bonus is 4.
    /// </summary>
    None,
    Win,
    RePlay,
    End,
    Bonus

}
