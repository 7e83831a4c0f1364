/// <summary>
/// Fourteen sequential sound values, with NONE explicitly zero, up to FLYSOUND at thirteen.
/// </summary>
public enum eIslandSound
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
