/// <summary>
/// Sampling options; member values run 0 to 6, so Samples8 equals 2, not 8.
/// </summary>
public enum Samples
{
    None,
    Samples2,
    Samples4,
    Samples8,
    Samples16,
    Samples32,
    RotatedDisc
}
