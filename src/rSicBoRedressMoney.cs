/// <summary>
/// A sic bo refund as the server sends it: the seat and the seat's new money.
/// </summary>
public class rSicBoRedressMoney
{
    public byte SeatIdx;
    public int GMoney;
}
