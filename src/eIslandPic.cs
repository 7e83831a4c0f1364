/// <summary>
/// Values run from NONE at 0 to CHERRY at 7; UNLIMIT stands apart at 99.
/// </summary>
public enum eIslandPic
{
    NONE = 0,
    ISLAND,
    RED7,
    LION,
    REPLAY,
    MELON,
    BELL,
    CHERRY,
    UNLIMIT = 99
}
