/// <summary>
/// Show kinds of a chat line (rChatItem.ShowKind, eChatShowKind's numbers): whispers are 4 (TChatMgr gives
/// private lines ShowKind 4), the cycled system bulletin 6, muted notices 5.
/// </summary>
public static class ePlayerChatKind
{
    public const int Private = (int)eChatShowKind.Private;
    public const int Bulletin = (int)eChatShowKind.CycleSystem;
    public const int Muted = (int)eChatShowKind.Muted;
}
