/// <summary>
/// Mahjong requests on group 34; the replies come back on the same numbers (Rcv_034_005, 006, 010,
/// 011, 017), the actions are answered by the stage updates.
/// </summary>
public enum eSmID
{
	CG_Mahjong_Act = 4,
	CG_SetAuto = 5,
	CG_AnotherGame = 6,
	CG_Quit = 10,
	CG_Face = 11,
	CG_FetchGameCoin = 17,
}
