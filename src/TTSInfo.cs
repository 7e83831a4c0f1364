/// <summary>
/// A table of the TSGirls slot in the select list; the list reads only the base table data for it.
/// </summary>
public class TTSInfo : TBaseInfo
{
}
