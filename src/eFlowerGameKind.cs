/// <summary>
/// Six sequential values, running from FGMKind_None at zero to FGMKind_BigBonusJC at five.
/// </summary>
public enum eFlowerGameKind
{
    FGMKind_None,
    FGMKind_General,
    FGMKind_BonusReady,
    FGMKind_BigBonus,
    FGMKind_JaCinBonus,
    FGMKind_BigBonusJC
}
