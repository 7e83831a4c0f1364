/// <summary>
/// Main message number of the sky son slot server (group 36 in TProtocolMgr.Init).
/// </summary>
public enum eNetMsgKind
{
    Fishing = 36,
}
