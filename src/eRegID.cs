/// <summary>
/// Slot games that the table list treats apart, by game id: SUPERDRAGONB is Myth (117), the game whose list
/// uses the four-per-row "Table" template (TUI_Select), FRUITHUNTERS the fruit slot (112), the list's default.
/// </summary>
public enum eRegID
{
    FRUITHUNTERS = Const_Game.GAME_FRUIT,
    SUPERDRAGONB = Const_Game.GAME_MYTH,
}
