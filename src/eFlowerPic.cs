/// <summary>
/// Flower全輪帶排序 
/// </summary>
public enum eFlowerPic
{
    /// <summary>
    /// Symbols run 1 to 8; UNLIMIT is set to 99 separately from them.
    /// </summary>
    NONE = 0,
    TFLOWER,
    MFLOWER,
    DFLOWER,
    ANYFLOWER,
    REPLAY,
    MELON,
    BELL,
    FLOWER,

    //通用
    UNLIMIT = 99
}
