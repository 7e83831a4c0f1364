/// <summary>
/// Six sequential values, running from FGMKind_None at zero to FGMKind_BonusReady at five.
/// </summary>
public enum eMowCowGameKind
{
    FGMKind_None,
    FGMKind_General,
    FGMKind_JaCinBonus,
    FGMKind_BigBonus,
    FGMKind_BigBonusJC,
    FGMKind_BonusReady
}
