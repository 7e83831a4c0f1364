/// <summary>
/// One saved sport bet as the web record returns it: match, game name, bet, result, bet kind,
/// team, handicap and rate.
/// </summary>
public class rSportData
{
	public int ActID;
	public string GameName;
	public int BetMoney;
	public int Status;
	public int Value2;
	public int TeamKind;
	public double Let;
	public double Rate;
}
