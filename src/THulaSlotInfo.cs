/// <summary>
/// Saved table record of the hula slot; it carries the base cycle and money counters.
/// </summary>
public class THulaSlotInfo : TBaseSlotInfo
{
}
