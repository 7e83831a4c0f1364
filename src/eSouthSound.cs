/// <summary>
/// Same fourteen members and values as eIslandSound, from NONE at zero to FLYSOUND at thirteen.
/// </summary>
public enum eSouthSound
{
    NONE = 0,
    BBMUSIC,
    JBMUSIC,
    BETSOUND,
    STARTSOUND,
    STOPSOUND,
    SEVENSTOP1,
    SEVENSTOP2,
    PRIZEBELL,
    PRIZEREPLAY,
    PRIZEOTHER,
    BONUSREADY,
    BONUSGET,
    FLYSOUND
}
