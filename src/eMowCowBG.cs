/// <summary>
/// 背景分類
/// </summary>
public enum eMowCowBG
{
    FGMBG_None = 0,  //沒背景
    FGMBG_Day,
    FGMBG_Night,
    /// <summary>
    /// FGMBG_MAX is 3, one more than the last background.
    /// </summary>
    FGMBG_MAX //目前沒用
}
