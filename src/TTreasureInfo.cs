/// <summary>
/// A table of the treasure slot in the select list; the list reads only the base table data for it.
/// </summary>
public class TTreasureInfo : TBaseInfo
{
}
