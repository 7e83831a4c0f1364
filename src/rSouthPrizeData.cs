/// <summary>
/// Prize kind and rate of one south spin, as the startup reply gives them.
/// </summary>
public class rSouthPrizeData
{
	public byte PrizeKind;
	public byte PrizeRate;

	public rSouthPrizeData(byte vPrizeKind, byte vPrizeRate)
	{
		PrizeKind = vPrizeKind;
		PrizeRate = vPrizeRate;
	}
}
