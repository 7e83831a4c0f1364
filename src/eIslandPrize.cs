/// <summary>
/// Values run from NONE at 0 to BIGBONUS at 7; UNLIMIT stands apart at 99.
/// </summary>
public enum eIslandPrize
{
    NONE = 0,
    REPLAY,
    MELON,
    CHERRY,
    BELL,
    PURE,
    REGUBONUS,
    BIGBONUS,
    UNLIMIT = 99
}
