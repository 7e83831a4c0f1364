/// <summary>
/// Status of a sport match; only an open match takes bets.
/// </summary>
public enum eBetStatusKind
{
	Open = 0,
}
