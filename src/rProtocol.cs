/// <summary>
/// A message pair: MainNo selects the server group, SubNo the message within it.
/// </summary>
public struct rProtocol
{
	public byte MainNo;
	public byte SubNo;

	public rProtocol( byte vMainNo, byte vSubNo )
	{
		MainNo = vMainNo;
		SubNo = vSubNo;
	}
}
