/// <summary>
/// Auto-play stop conditions of the treasure slot; OUISlotAuto fills the base fields.
/// </summary>
public class TTreasureSlotAutoStop : TBaseSlotAutoStop
{
    public TTreasureSlotAutoStop()
    {
    }
}
