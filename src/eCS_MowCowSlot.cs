/// <summary>
/// Sub numbers of the mow cow slot (group 42); Rcv_042_010 answers Into.
/// </summary>
public enum eCS_MowCowSlot
{
    Into = 10,
}
