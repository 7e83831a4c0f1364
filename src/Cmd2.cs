/// <summary>
/// Main message number of the horse race (group 40 in TProtocolMgr.Init).
/// </summary>
public enum Cmd2
{
	AcSync = 40,
}
