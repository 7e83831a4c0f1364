/// <summary>
/// Same members and values as eHeroPic: NONE at 0 to FLOWER at 8, then UNLIMIT at 99.
/// </summary>
public enum eNewHeroPic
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
