/// <summary>
/// Main message number of the fruit slot server (group 16 in TProtocolMgr.Init).
/// </summary>
public enum eGameMessage
{
    GameInfo = 16,
}
