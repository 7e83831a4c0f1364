/// <summary>
/// Main message numbers of the chat requests; eChat is group 6, whose replies 6/1 (public) and 6/2 (private) TProtocolMgr handles.
/// </summary>
public enum EMsgMessage
{
    eChat = 6,
}
