/// <summary>
/// Main message number of the dragon tiger table (group 47 in TProtocolMgr.Init).
/// </summary>
public enum eNetMainFrame
{
	Game = 47,
}
