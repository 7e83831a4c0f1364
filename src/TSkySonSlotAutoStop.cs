/// <summary>
/// Auto-play stop conditions of the sky son slot; OUISlotAuto fills the base fields.
/// </summary>
public class TSkySonSlotAutoStop : TBaseSlotAutoStop
{
    public TSkySonSlotAutoStop()
    {
    }
}
