/// <summary>
/// Seven sequential values. Members with the same names as in eFlowerGameKind hold different
/// numbers, so casting between the two enums mismatches them.
/// </summary>
public enum eIslandGameKind
{
    FGMKind_None,
    FGMKind_General,
    FGMKind_JaCinBonus,
    FGMKind_BigBonus,
    FGMKind_BigBonusJC,
    FGMKind_BonusReady,
    FGMKind_GameKind_FishG
}
