/// <summary>
/// Sub numbers of the chat group 6, answered on the same pair (6/1 public chat, 6/2 private chat).
/// </summary>
public enum EM_SubChat
{
    C2GS_Public = 1,
    C2GS_Private = 2,
}
