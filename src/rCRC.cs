/// <summary>
/// Pairs a file name with a CRC value held as an unsigned 32-bit number.
/// </summary>
public struct rCRC
{
	public string FileName;
	public uint CRC;

	public rCRC( string vFileName, uint vCRC )
	{
		FileName = vFileName;
		CRC = vCRC;
	}
}
