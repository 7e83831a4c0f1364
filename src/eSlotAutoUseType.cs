/// <summary>
/// Slot用的AutoUseType
/// 
/// </summary>
public enum eSlotAutoUseType
{
    /// <summary>
    /// None is zero, and the values run in order to MinCoinCount at six.
    /// </summary>
    None,
    CycleCount,
    Bonus,
    QuickStop,
    Lottory,
    CoinCount,
    MinCoinCount
}
