/// <summary>
/// Four sequential values: NONE is zero, FRIEND one, CONFIRM two and INVITE three.
/// </summary>
public enum eFriend
{
    NONE,
    FRIEND,
    CONFIRM,
    INVITE
}
