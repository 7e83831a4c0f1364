/// <summary>
/// Prize kind and rate of one island spin, as the startup reply gives them.
/// </summary>
public class rIslandPrizeData
{
	public byte PrizeKind;
	public byte PrizeRate;

	public rIslandPrizeData(byte vPrizeKind, byte vPrizeRate)
	{
		PrizeKind = vPrizeKind;
		PrizeRate = vPrizeRate;
	}
}
