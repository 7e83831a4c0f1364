/// <summary>
/// Filter kinds of the free-prize list; the filter buttons carry 1 and 2.
/// </summary>
public enum eFreePrizeFilter
{
    All = 1,
    CanBarter = 2,
}
