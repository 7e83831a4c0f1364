/// <summary>
/// A table of the south slot in the select list; the list reads only the base table data for it.
/// </summary>
public class TSouthInfo : TBaseInfo
{
}
