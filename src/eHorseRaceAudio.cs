/// <summary>
/// 賽馬的聲音總類
/// </summary>
public enum eHorseRaceAudio
{
    /// <summary>
    /// BetStatus is zero, so a default value equals BetStatus; UpdateMoney is nine.
    /// </summary>
    BetStatus,
    StartStatus,
    Bet,
    Ready,
    Balance,
    BetTip,
    LastTip,
    BalanceTip,
    ButtonTip,
    UpdateMoney
}
