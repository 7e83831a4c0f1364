/// <summary>
/// Seven sequential values, running from None at zero to CycleSystem at six.
/// </summary>
public enum eChatShowKind
{
    None,
    Common,
    System,
    Both,
    Private,
    Muted,
    CycleSystem
}
