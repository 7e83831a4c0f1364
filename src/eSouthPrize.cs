/// <summary>
/// Values run from NONE at 0 to BIGBONUS at 6; UNLIMIT is fixed at 99.
/// </summary>
public enum eSouthPrize
{
    NONE = 0,
    REPLAY,
    MELON,
    CHERRY,
    BELL,
    REGUBONUS,
    BIGBONUS,
    //通用
    UNLIMIT = 99
};
