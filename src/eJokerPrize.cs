/// <summary>
/// EMPTY is an alias of NONE at zero; BIGBONUS is seven and UNLIMIT is 99.
/// </summary>
public enum eJokerPrize
{
    NONE = 0,
    Elephant,
    GRAPE,
    JOKER,
    CHERRY,
    BELL,
    REGUBONUS,
    BIGBONUS,
    EMPTY = NONE,
    UNLIMIT = 99
}
