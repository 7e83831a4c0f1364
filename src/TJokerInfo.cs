/// <summary>
/// A table of the joker slot in the select list: the base table data and the table's counters and
/// prize records (rJokerInOut).
/// </summary>
public class TJokerInfo : TBaseInfo
{
    public rJokerInOut JokerInOut;

    public TJokerInfo()
    {
        JokerInOut = new rJokerInOut();
    }
}
