/// <summary>
/// Like eHeroMode without MODE7 and MODE8: NONE at 0 to SUPERBONUS at 9, then UNLIMIT at 99.
/// </summary>
public enum eNewHeroMode
{
    NONE = 0,
    MODEA,
    MODEB,
    HEAVEN,
    PORTENT,
    ANY7,
    HERO,
    CRAZYBONUS,
    BIGBONUS,
    SUPERBONUS,
    UNLIMIT = 99
}
