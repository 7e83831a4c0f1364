/// <summary>
/// Cow cow table status in which the clock runs: the betting time.
/// </summary>
public enum eGameStatus
{
	FREE = (int)eCowCowTableStatus.BeginBet,
}
