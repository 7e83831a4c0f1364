/// <summary>
/// Auto-play stop conditions of the new hero slot; OUISlotAuto fills the base fields.
/// </summary>
public class TNewHeroSlotAutoStop : TBaseSlotAutoStop
{
    public TNewHeroSlotAutoStop()
    {
    }
}
