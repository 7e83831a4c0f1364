/// <summary>
/// 字種類
/// </summary>
public enum eTabFontKind
{
    /// <summary>
    /// FontColor is 0, the default.
    /// </summary>
    FontColor,
    EffectColor

}
