/// <summary>
/// A sic bo seat's money after the payout, kept until the win effect has played.
/// </summary>
public class rWinMoney
{
    public byte SeatIdx;
    public int NowMoney;
}
