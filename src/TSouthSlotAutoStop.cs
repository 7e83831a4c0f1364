/// <summary>
/// Auto-play stop conditions of the south slot; OUISlotAuto fills the base fields.
/// </summary>
public class TSouthSlotAutoStop : TBaseSlotAutoStop
{
    public TSouthSlotAutoStop()
    {
    }
}
