/// <summary>
/// Main message number of the roulette (lucky wheel) requests, group 7 in TProtocolMgr.Init.
/// </summary>
public enum eChatChannel
{
    Server = 7,
}
