/// <summary>
/// 牛牛的跑馬燈分類
/// </summary>
public enum eCowCowMarquee
{
    BankerChange,
    BankerLose,
    BankerWin,
    GameStart,
    StartBet,
    StopBet,
    WaitNext,
    WinAgain,
    /// <summary>
    /// None comes last here, with value eight, so default(eCowCowMarquee) is BankerChange, not
    /// None.
    /// </summary>
    None
}
