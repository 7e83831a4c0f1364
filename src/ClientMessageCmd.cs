/// <summary>
/// Main message number of the red dog table (group 31 in TProtocolMgr.Init).
/// </summary>
public enum ClientMessageCmd
{
    CGAME = 31,
}
