/// <summary>
/// Hero No.7 LED
/// </summary>
public enum eFlowerLED
{
    /// <summary>
    /// NONE and LFLOWER are both 0, so a value of 0 cannot tell them apart. ToString and Enum.Parse
    /// may resolve to either name.
    /// </summary>
    NONE = 0,
    /// <summary>
    /// 左花燈
    /// </summary>
    LFLOWER = 0,
     /// <summary>
    /// 右花燈
    /// </summary>
    RFLOWER,
     /// <summary>
    /// 星星
    /// </summary>
    STAR,
     /// <summary>
    /// 聖誕樹
    /// </summary>
    TREE,
      /// <summary>
    /// 七
    /// </summary>
    SEVEN,
    /// <summary>
    /// END is 5, so BIRD (6), CAT (7) and BONUS (8) come after it.
    /// </summary>
    END,
     /// <summary>
    /// 鳥
    /// </summary>
    BIRD,
     /// <summary>
    /// 貓
    /// </summary>
    CAT,
     /// <summary>
    /// BONUS
    /// </summary>
    BONUS

}
