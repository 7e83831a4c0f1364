/// <summary>
/// NONE is 0, then BLUE7 at 1 ahead of RED7 at 2, through CHERRY at 7; UNLIMIT is 99.
/// </summary>
public enum eSouthPic
{
    NONE = 0,
    BLUE7,
    RED7,
    SOUTH,
    REPLAY,
    MELON,
    BELL,
    CHERRY,
    //通用
    UNLIMIT = 99
};
