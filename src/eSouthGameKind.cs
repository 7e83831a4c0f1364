/// <summary>
/// Six sequential values, with the same member order and numbers as eMowCowGameKind.
/// </summary>
public enum eSouthGameKind
{
    FGMKind_None,
    FGMKind_General,
    FGMKind_JaCinBonus,
    FGMKind_BigBonus,
    FGMKind_BigBonusJC,
    FGMKind_BonusReady
}
