/// <summary>
/// Game kind of the horse race (20, as Rcv_040_001 and the chip lists use it); an int constant
/// because it is assigned to int game kinds.
/// </summary>
public static class eHorseRaceScene
{
	public const int HORSERACE = 20;
}
