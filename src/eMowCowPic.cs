/// <summary>
/// Mow Cow的全輪帶排序
/// </summary>
public enum eMowCowPic
{
    /// <summary>
    /// CHERRY is 7; UNLIMIT is 99.
    /// </summary>
    NONE = 0,
    RED7,
    WHITE7,
    MowCow,
    REPLAY,
    MELON,
    BELL,
    CHERRY,

    //通用
    UNLIMIT = 99

}
