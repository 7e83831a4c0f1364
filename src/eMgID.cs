/// <summary>
/// Main message number of the mahjong table (group 34 in TProtocolMgr.Init).
/// </summary>
public enum eMgID
{
	Sm = 34,
}
