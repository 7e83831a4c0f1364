/// <summary>
/// Horse race join-table sub number, answered by Rcv_040_001.
/// </summary>
public enum eHORSE_GAME_SEND
{
	eHorse_TableIn = 1,
}
