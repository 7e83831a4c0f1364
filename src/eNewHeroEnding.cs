/// <summary>
/// Same names and values as eHeroEnding: NONE at zero through LORD at five.
/// </summary>
public enum eNewHeroEnding
{
    NONE = 0,
    HERODEAD,
    WUDEDEAD,
    CRAZYHERODEAD,
    CRAZYWUDEDEAD,
    LORD
}
