/// <summary>
/// Nine sequential values, with NONE explicitly zero, up to BONUSGET at eight.
/// </summary>
public enum eMowCowSound
{
    NONE = 0,
    BBMUSIC,
    JBMUSIC,
    BETSOUND,
    STARTSOUND,
    STOPSOUND,
    PRIZE,
    BONUSREADY,
    BONUSGET
}
