/// <summary>
/// Five sequential values, running from None at zero to WaitCompareCard at four.
/// </summary>
public enum eGBWaitKind
{
    None,
    WaitCompareTable,
    WaitGB,
    WaitBet,
    WaitCompareCard
}
