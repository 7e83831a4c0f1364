/// <summary>
/// Main message numbers of the baccarat family: the baccarat hall and table (group 46 in
/// TProtocolMgr.Init) and the dragon tiger hall (group 47).
/// </summary>
public class OMessage
{
	public enum Commands
	{
		Client_Request = 46,
		BaccaratHall = 46,
		TigerHall = 47,
	}
}
