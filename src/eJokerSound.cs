/// <summary>
/// Eleven sequential values, with NONE explicitly zero, up to ARTWORD at ten.
/// </summary>
public enum eJokerSound
{
    NONE = 0,
    BBMUSIC,
    RBMUSIC,
    BETSOUND,
    STARTSOUND,
    STOPSOUND,
    BONUSREADY,
    PRIZESOUND,
    BONUSMONEYGET,
    SUPERGOGO,
    ARTWORD
}
