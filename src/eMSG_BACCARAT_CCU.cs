/// <summary>
/// Baccarat table requests on group 46: bet again (sub 12, which has no reply handler).
/// </summary>
public enum eMSG_BACCARAT_CCU
{
	BET_AGAIN = 12,
}
