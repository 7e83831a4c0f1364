/// <summary>
/// Prize kind and rate of one sky son spin, as the startup reply gives them.
/// </summary>
public class rSkySonPrizeData
{
	public byte PrizeKind;
	public int PrizeRate;

	public rSkySonPrizeData(byte vPrizeKind, int vPrizeRate)
	{
		PrizeKind = vPrizeKind;
		PrizeRate = vPrizeRate;
	}
}
