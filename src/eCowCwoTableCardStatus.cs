/// <summary>
/// 牛牛Table上的牌狀態
/// </summary>
public enum eCowCwoTableCardStatus
{
    /// <summary>
    /// The values run 0 to 3 in order.
    /// </summary>
    None,
    Init,
    SendCard,
    FlopCard
}
