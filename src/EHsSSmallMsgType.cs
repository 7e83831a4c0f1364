/// <summary>
/// Main message number of the baccarat table (group 46 in TProtocolMgr.Init).
/// </summary>
public enum EHsSSmallMsgType
{
	NC = 46,
}
