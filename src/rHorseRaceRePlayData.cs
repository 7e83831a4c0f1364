/// <summary>
/// The horse race state saved for the replay: for each place the horse, its speed and run time,
/// and the ranking.
/// </summary>
public class rHorseRaceRePlayData
{
	public bool SaveReplay;
	public int[] ID;
	public float[] HorseSpeed;
	public float[] HorseTime;
	public int[] Rank;

	public rHorseRaceRePlayData()
	{
		ID = new int[Const_HorseRace.Max_HorseCount];
		HorseSpeed = new float[Const_HorseRace.Max_HorseCount];
		HorseTime = new float[Const_HorseRace.Max_HorseCount];
		Rank = new int[Const_HorseRace.Max_HorseCount];
	}
}
