/// <summary>
/// The web record of a day's sport bets: the result code (0 is success) and the bets.
/// </summary>
public class rSportResult
{
	public rResult Result;
	public rSportData[] Sport;
}
