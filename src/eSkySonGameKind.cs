/// <summary>
/// FGMKind_General is zero and so the default; FGMKind_None comes last at three.
/// </summary>
public enum eSkySonGameKind
{
    FGMKind_General,
    FGMKind_BigBonus,
    FGMKind_RedBonus,
    FGMKind_None
}
