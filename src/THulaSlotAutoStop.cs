/// <summary>
/// Auto-play stop conditions of the hula slot; OUISlotAuto fills the base fields.
/// </summary>
public class THulaSlotAutoStop : TBaseSlotAutoStop
{
    public THulaSlotAutoStop()
    {
    }
}
