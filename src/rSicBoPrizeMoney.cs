/// <summary>
/// A sic bo payout as the server sends it: the seat, the win and the seat's new money.
/// </summary>
public class rSicBoPrizeMoney
{
    public byte SeatIdx;
    public int WinMoney;
    public int GMoney;
}
