/// <summary>
/// Each value is set explicitly from zero to seven, so reordering the members does not change their
/// numbers.
/// </summary>
public enum eBundleKind
{
    None = 0,
    Effect = 1,
    Mats = 2,
    Audio = 3,
    Items = 4,
    Words = 5,
    Original=6,
    Spine=7
}
