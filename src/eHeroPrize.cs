/// <summary>
/// Values run from NONE at 0 to PORTENT at 10; UNLIMIT is fixed at 99, outside that range.
/// </summary>
public enum eHeroPrize
{
    NONE = 0,
    REPLAY,
    BELL,
    FLOWER1,
    FLOWER2,
    MELON,
    ANY7,
    HERO,
    BONUSGRAY,
    BONUSBELL,
    PORTENT,
    //通用
    UNLIMIT = 99
}
