/// <summary>
/// Seven sequential values: NONE is explicitly zero, then paired IN and OUT values for bonuses one
/// to three.
/// </summary>
public enum eSanGoChangeMode
{
    NONE = 0,
    INBONUS1,
    OUTBONUS1,
    INBONUS2,
    OUTBONUS2,
    INBONUS3,
    OUTBONUS3
}
