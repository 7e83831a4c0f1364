/// <summary>
/// Pairs a prize kind byte with its rate, while rJokerInOut keeps cycle counts, BB and RB counters
/// and nine prize records.
/// </summary>
public class rJokerPrizeData
{
	public byte PrizeKind;
	public int PrizeRate;

	public rJokerPrizeData(byte vPrizeKind, int vPrizeRate)
	{
		PrizeKind = vPrizeKind;
		PrizeRate = vPrizeRate;
	}
}

public class rJokerInOut
{
	public int TotalCycle;
	public int Cycle;
	public ushort BB;
	public ushort RB;
	public rPrizeRecord[] PrizeRecord;

	public rJokerInOut()
	{
		// Sizing the array here means indexes 0 to 8 exist as soon as the object is built.
		PrizeRecord = new rPrizeRecord[9];
	}
}
