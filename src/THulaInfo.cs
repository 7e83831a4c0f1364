/// <summary>
/// A table of the hula slot in the select list; the list reads only the base table data for it.
/// </summary>
public class THulaInfo : TBaseInfo
{
}
