/// <summary>
/// Baccarat table stages as the server sends them; the same values as Const_Baccarat.eHBActionKind.
/// </summary>
public enum ESBarraceStatus
{
	wait = 0,
	openTable = 1,
	bet = 2,
	clearing = 3,
	end = 4,
	shuffle = 5,
}
