/// <summary>
/// Baccarat requests; each reply comes back on the same number (Rcv_046_002, 003, 005).
/// </summary>
public enum ENCSmallMsgType
{
	BarracLeave = 2,
	BarracDoBet = 3,
	BarracGetPlayerInfo = 5,
}
