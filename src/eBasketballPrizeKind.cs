/// <summary>
/// Six sequential outcome values, running from None at zero to GameOver at five.
/// </summary>
public enum eBasketballPrizeKind
{
    None,
    Win,
    Replay,
    End,
    Bonus,
    GameOver
}
