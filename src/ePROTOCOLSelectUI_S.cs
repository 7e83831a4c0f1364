/// <summary>
/// Sub numbers of the slot lobby group 14; SC_EnterGameTewi asks for a game's table list (game type byte,
/// reg id ushort, as TUI_Select's request), answered on 14/4.
/// </summary>
public enum ePROTOCOLSelectUI_S
{
    SC_EnterGameTewi = 4,
}
