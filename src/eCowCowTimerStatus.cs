/// <summary>
/// 牛牛計時器狀態
/// </summary>
public enum eCowCowTimerStatus
{
     /// <summary>
     /// None is zero, and the values run in order to RestTime at seven.
     /// </summary>
     None,
    BankerReady,
    BankerShuffle,
    BankerLicensing,
    BetTime,
    StopBet,
    Banlance,
    RestTime,
}
