/// <summary>
/// Values run from NONE at 0 to MODE8 at 11; UNLIMIT jumps to 99, leaving 12 to 98 unused.
/// </summary>
public enum eHeroMode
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
    MODE7,
    MODE8,
    UNLIMIT = 99
}
