/// <summary>
/// A table of the ocean slot in the select list: the base table data and the table's counters
/// (rOceanInOut).
/// </summary>
public class TOceanInfo : TBaseInfo
{
    public rOceanInOut OceanInOut;
}
