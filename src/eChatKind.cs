/// <summary>
/// Kinds of the chat ticker's lines (rUIChatItem.Kind, as OUIChat makes them): 0 a player's line, 1 a system
/// (world) line, 2 a whisper (tips).
/// </summary>
public enum eChatKind
{
    World = 1,
    Tips = 2,
}
