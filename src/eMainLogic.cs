/// <summary>
/// Main message numbers of the black jack (18) and bingo (30) servers.
/// </summary>
public enum eMainLogic
{
	Table = 18,
	Bingo = 30,
}
