/// <summary>
/// Auto-play stop conditions of the san go slot; OUISlotAuto fills the base fields.
/// </summary>
public class TSanGoSlotAutoStop : TBaseSlotAutoStop
{
    public TSanGoSlotAutoStop()
    {
    }
}
