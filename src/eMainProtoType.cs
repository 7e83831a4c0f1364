/// <summary>
/// Main message number of the south slot server (group 32 in TProtocolMgr.Init).
/// </summary>
public enum eMainProtoType
{
    GameFruit = 32,
}
