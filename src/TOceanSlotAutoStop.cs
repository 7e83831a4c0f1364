/// <summary>
/// Auto-play stop conditions of the ocean slot; OUISlotAuto fills the base fields.
/// </summary>
public class TOceanSlotAutoStop : TBaseSlotAutoStop
{
    public TOceanSlotAutoStop()
    {
    }
}
