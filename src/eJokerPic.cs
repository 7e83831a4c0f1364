/// <summary>
/// EMPTY is an alias of NONE at zero; CHERRY is seven and UNLIMIT is 99.
/// </summary>
public enum eJokerPic
{
    NONE = 0,
    RED7,
    BAR,
    JOKER,
    REPLAY,
    GRAPE,
    BELL,
    CHERRY,
    EMPTY = NONE,
    UNLIMIT = 99
}
