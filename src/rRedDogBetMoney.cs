/// <summary>
/// One red dog rank row as the server sends it: seat, player and money.
/// </summary>
public class rRedDogBetMoney
{
	public byte SeatIdx;
	public int PlayerID;
	public int Money;
}
