/// <summary>
/// Values run from NONE at 0 to BIGBONUS at 8; UNLIMIT is fixed at 99.
/// </summary>
public enum eMowCowPrize
{
    NONE = 0,
    BELL,
    MELON,
    CHERRY1,
    CHERRY2,
    REPLAY,
    BAR,
    REGUBONUS,
    BIGBONUS,
    //通用
    UNLIMIT = 99
}
