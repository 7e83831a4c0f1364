/// <summary>
/// Main message number of the treasure slot server (group 26 in TProtocolMgr.Init).
/// </summary>
public enum eLotteryMainKind
{
    MACHINE = 26,
}
