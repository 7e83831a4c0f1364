/// <summary>
/// A horse race round as the server sends it: the horses' numbers, the rate of each bet, the
/// seconds left, and for a replay the finishing order and the speed rows of the horses.
/// </summary>
public class rHorseRaceData
{
	public byte[] HorseNum;
	public float[] Rate;
	public float OverTime;
	public byte[] HorseRank;
	public ushort[] HorseRunID;

	public rHorseRaceData()
	{
		HorseNum = new byte[Const_HorseRace.Max_HorseCount];
		Rate = new float[Const_HorseRace.Max_BetSelect];
		HorseRank = new byte[Const_HorseRace.Max_HorseCount];
		HorseRunID = new ushort[Const_HorseRace.Max_HorseCount];
	}
}
