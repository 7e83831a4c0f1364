/// <summary>
/// Tab that the chat window opens on (rChat.Kind as TUI_ChatWindows reads it: 1 general chat, 2 private chat).
/// </summary>
public enum eChatWindowsTab
{
    All = 1,
    Private = 2,
}
