/// <summary>
/// Three sequential values: FGMKind_None is zero, General one and JPMode two.
/// </summary>
public enum eTreasureGameKind
{
    FGMKind_None,
    FGMKind_General,
    FGMKind_JPMode
}
