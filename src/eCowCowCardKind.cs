/// <summary>
/// 牛牛的牌型
/// 
/// </summary>
public enum eCowCowCardKind
{
    /// <summary>
    /// Declaration order sets the values, FiveSmallCow 1 through CowOne 14, so reordering changes
    /// the stored numbers.
    /// </summary>
    None,
    FiveSmallCow,
    FourOfKind,
    FiveFlower,
    FourFlower,
    CowCow,
    CowNine,
    CowEight,
    CowSeven,
    CowSix,
    CowFive,
    CowFour,
    CowThree,
    CowTwo,
    CowOne
}
