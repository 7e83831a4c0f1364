/// <summary>
/// FGMKind_General is zero, the bonus modes are one to three, and FGMKind_None is explicitly five,
/// leaving four unused.
/// </summary>
public enum eSanGoGameKind
{
    FGMKind_General,
    FGMKind_Bonus1Mode,
    FGMKind_Bonus2Mode,
    FGMKind_Bonus3Mode,
    FGMKind_None = 5
}
