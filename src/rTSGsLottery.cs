/// <summary>
/// Result of one TS girls spin: the win and one picture per cell of the 5 x 3 board.
/// </summary>
public struct rTSGsLottery
{
    public int Rate;
    public byte[] Lottery;

    /// <summary>
    /// The bool only selects this overload, so that Lottery gets allocated.
    /// </summary>
    public rTSGsLottery(bool aBool)
    {
        Rate = 0;
        Lottery = new byte[15];
    }
}
