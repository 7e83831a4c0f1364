/// <summary>
/// 牛牛的整體類型
/// </summary>
public enum eCowCowTableStatus
{
    /// <summary>
    /// None is zero, and the values run in order to EndGame at seven.
    /// </summary>
    None,
    NewGame,
    Licensing,
    BeginBet,
    StopBet,
    Result,
    Banlance,
    EndGame,
}
