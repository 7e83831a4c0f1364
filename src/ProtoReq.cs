/// <summary>
/// Baccarat family requests. Entering the table screen asks for the players (answered by
/// Rcv_046_005); in a hall, joining a table is answered by Rcv_0xx_001, changing hall by the hall
/// list (Rcv_0xx_004) and the road history by Rcv_0xx_011.
/// </summary>
public class ProtoReq
{
	public enum Commands
	{
		BaccaratAgent = 5,
	}

	public enum SubCommands
	{
		C_BaccaratInto = 1,
		C_GoOtherHall = 4,
		C_GetHistory = 11,
	}
}
