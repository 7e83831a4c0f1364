/// <summary>
/// Result of one san go spin as the stop reply carries it, field by field in this order: the win
/// (per bet unit) and one picture per wheel.
/// </summary>
public struct rSanGoLottery
{
    public int Rate;
    public byte[] Lottery;

    /// <summary>
    /// The bool only selects this overload, so that Lottery gets allocated.
    /// </summary>
    public rSanGoLottery(bool aBool)
    {
        Rate = 0;
        Lottery = new byte[Const_SanGo._MAX_WHEEL];
    }
}
