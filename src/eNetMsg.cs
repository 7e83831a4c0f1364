/// <summary>
/// Main message numbers of the hero slot server, as registered in TProtocolMgr.Init (group 37).
/// </summary>
public enum eNetMsg
{
    HeroSlot = 37,
}
