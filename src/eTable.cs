/// <summary>
/// Black jack entry on group 18, answered by Rcv_018_010.
/// </summary>
public enum eTable
{
	EnterRoom = 10,
}
