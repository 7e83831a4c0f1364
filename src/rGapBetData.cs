/// <summary>
/// One seat's red dog money in a round: the seat, its win and its total bet.
/// </summary>
public class rGapBetData
{
	public byte SeatIndex;
	public int Money;
	public int TotalBetMoney;
}
