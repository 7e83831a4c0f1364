/// <summary>
/// Auto-play stop conditions of the island slot; OUISlotAuto fills the base fields.
/// </summary>
public class TIslandSlotAutoStop : TBaseSlotAutoStop
{
    public TIslandSlotAutoStop()
    {
    }
}
