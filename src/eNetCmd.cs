/// <summary>
/// Main message number of the hula slot server (group 35 in TProtocolMgr.Init).
/// </summary>
public enum eNetCmd
{
    GM_Ctrl = 35,
}
