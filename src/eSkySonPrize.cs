/// <summary>
/// Values run from NONE at 0 to REGUBONUS at 11; UNLIMIT is fixed at 99.
/// </summary>
public enum eSkySonPrize
{
    NONE = 0,   
    BELL,
    REPLAY,
    CHERRY,
    WATERMOLEN,
    CONFIRMYI,
    CONFIRMCHERRY,
    CENTERCHERRY,
    ZERO,
    CENTERBELL,
    BIGBONUS,
    REGUBONUS,

    //通用
    UNLIMIT = 99
}
