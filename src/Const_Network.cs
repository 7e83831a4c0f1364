/// <summary>
/// Network constants of the chat: the kinds of system line (rChatItem.ShowKind) that the chat list
/// draws on its own background.
/// </summary>
public static class Const_Network
{
    /// <summary>
    /// The bugle (loudspeaker) notice is the cycled system line, eChatShowKind.CycleSystem.
    /// </summary>
    public enum eChatSysKind
    {
        ECK_Bugle = eChatShowKind.CycleSystem,
    }
}
