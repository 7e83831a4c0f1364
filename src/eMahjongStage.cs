/// <summary>
/// Twelve sequential stages, running from None at zero to ThrowTop at eleven.
/// </summary>
public enum eMahjongStage
{
    None,
    ChangeFlower,
    MoveSeat,
    Dice,
    PairCard,
    PairCardAgain,
    ShowCard,
    SmallSubtotal,
    TotalSubtotal,
    Select,
    PlayerAct,
    ThrowTop
}
