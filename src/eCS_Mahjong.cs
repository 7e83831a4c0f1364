/// <summary>
/// Mahjong table entry on group 34, answered by Rcv_034_001.
/// </summary>
public enum eCS_Mahjong
{
	TableInfo = 1,
}
