/// <summary>
/// Table kinds of the table list, each joined on its own message pair in Send_IntoTable; 0 means
/// no kind, so the kinds count from 1.
/// </summary>
public enum e_GameKind
{
	BlackJack = 1,
	DragonTigerWar,
	ColorGame,
	Bacarat,
	PenguinParty,
	OstrichPark,
	PandaPark,
	CrocodilePark,
	PirateTreasure,
}
