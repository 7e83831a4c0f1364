/// <summary>
/// Magic Flower的排序
/// </summary>
public enum eFlowerPrize
{
    /// <summary>
    /// JACREPLAY is 10. UNLIMIT stays at 99 however many members are added before it.
    /// </summary>
    NONE = 0,
    MELON,
    FLOWER2,
    FLOWER1,
    BELL,
    REPLAY,
    Bar,
    ZERO,        //通化"我知道!"
    BIGBONUS,
    REGUBONUS,
   JACREPLAY,    //不計payout時間的REPLAY
    //通用
    UNLIMIT = 99
}
