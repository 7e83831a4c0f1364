/// <summary>
/// Values run from NONE at 0 to FLOWER at 8; UNLIMIT is fixed at 99, apart from that range.
/// </summary>
public enum eHeroPic
{
    NONE = 0,
    RED7,
    BLUE7,
    ANY7,
    HERO,
    REPLAY,
    MELON,
    BELL,
    FLOWER,

    //通用
    UNLIMIT = 99
}
