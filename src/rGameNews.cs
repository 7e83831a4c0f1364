/// <summary>
/// Wraps one day-of-year number, copied in by the constructor.
/// </summary>
public struct rGameNews
{
    public int DayOfYear;

    public rGameNews( int vDayOfYear )
    {
        DayOfYear = vDayOfYear;
    }
}
