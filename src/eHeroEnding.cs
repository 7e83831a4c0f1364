/// <summary>
/// Six sequential values, with NONE explicitly zero, up to LORD at five.
/// </summary>
public enum eHeroEnding
{
    NONE = 0,
    HERODEAD,
    WUDEDEAD,
    CRAZYHERODEAD,
    CRAZYWUDEDEAD,
    LORD
}
