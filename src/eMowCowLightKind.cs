/// <summary>
/// 燈光分類
/// </summary>
public enum eMowCowLightKind
{
    FGMLight_None = 0,
    FGMLight_drum,     //鼓
    FGMLight_Bet,      //下注區
    FGMLight_Common,
    FGMLight_Middle,//七
    FGMLight_Middle2,  //中間
    FGMLight_Top,      //BONUSB
    /// <summary>
    /// FGMLight_MAX is 7, after the six light kinds.
    /// </summary>
    FGMLight_MAX
}
