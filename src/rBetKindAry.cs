/// <summary>
/// The three ways to bet on a sport match.
/// </summary>
public class rBetKindAry
{
	public rBetKind[] BetKind = new rBetKind[3];
}
