/// <summary>
/// Grab-banker cow requests on group 45; each reply comes back on the same number.
/// </summary>
public enum eGBCMessage
{
	DoLeave = 2,
	GBRate = 3,
	DoBetRate = 4,
	CardCompare = 5,
	CancleMatchingTable = 16,
}
