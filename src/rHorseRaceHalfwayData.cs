/// <summary>
/// Whether the horse race was joined halfway, and the race time it was joined at.
/// </summary>
public class rHorseRaceHalfwayData
{
	public bool IsHalfway;
	public float TrueTime;
}
