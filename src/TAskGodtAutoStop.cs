/// <summary>
/// Adds no members; everything it does is inherited from TBaseSlotAutoStop.
/// </summary>
public class TAskGodtAutoStop : TBaseSlotAutoStop
{
    public TAskGodtAutoStop() { }
}
