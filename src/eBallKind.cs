/// <summary>
/// Leagues of the sport bets, as the server sends them.
/// </summary>
public enum eBallKind
{
	NBA = 0,
	SBL,
	MLB,
	CPBL,
	NPB,
}
