/// <summary>
/// Four sequential values, running from FGMKind_None at zero to FGMKind_BigBonus at three.
/// </summary>
public enum eJokerGameKind
{
    FGMKind_None,
    FGMKind_General,
    FGMKind_JaCinBonus,
    FGMKind_BigBonus
}
