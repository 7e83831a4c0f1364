/// <summary>
/// Bingo entry on group 30, answered by Rcv_030_001.
/// </summary>
public enum eBingo
{
	EnterRoom = 1,
}
