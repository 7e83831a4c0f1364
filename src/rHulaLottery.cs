/// <summary>
/// Result of one hula spin as the stop reply carries it, field by field in this order (the same
/// shape as rMythLottery): prize kind (Const_Hula.SlotSchemaType), prize number, the two temple
/// values, the rate and one picture (1 to 10) per cell of the 5 x 3 board.
/// </summary>
public struct rHulaLottery
{
    public byte PrizeKind;
    public byte PrizeNum;
    public byte TempleOne;
    public byte TempleTwo;
    public int Rate;
    public byte[] Lottery;

    /// <summary>
    /// The bool only selects this overload, so that Lottery gets allocated.
    /// </summary>
    public rHulaLottery(bool aBool)
    {
        PrizeKind = 0;
        PrizeNum = 0;
        TempleOne = 0;
        TempleTwo = 0;
        Rate = 0;
        Lottery = new byte[Const_Hula.MAX_WHEEL];
    }
}
