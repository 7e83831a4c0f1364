/// <summary>
/// Game types of the table screens. The ones the lobby knows take the eGameKind value, the ask
/// god little game is 202 (TUI_LittleGameList), the horse race table 20 and the mahjong table 18
/// (the kinds their table lists open with); the other kinds of the table list follow after the
/// lobby's numbers.
/// </summary>
public enum eGameType
{
	Baccarat = (int)eGameKind.Baccarat,
	DT = (int)eGameKind.DTFight,
	Ask_God = 202,
	Table_Mahjong = 18,
	Table_Horse = 20,
	Table_Long_Hu = 30,
	Table_Slot_7,
	Table_BaiRen,
	Table_PaiGow,
	Table_Bull_Bull,
	Table_PDK,
	Table_BaiRenNiuNiu,
}
