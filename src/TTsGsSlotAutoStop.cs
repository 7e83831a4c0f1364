/// <summary>
/// Auto-play stop conditions of the TS girls slot; OUISlotAuto fills the base fields.
/// </summary>
public class TTsGsSlotAutoStop : TBaseSlotAutoStop
{
    public TTsGsSlotAutoStop()
    {
    }
}
