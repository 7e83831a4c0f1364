/// <summary>
/// The horse race coin count-up: whether it runs, the time left, the amount per second and the
/// amount to reach.
/// </summary>
public class rHorseRaceUpDateMoneyData
{
	public bool UpdateMoney;
	public float UseTime;
	public float SecMoney;
	public int TotalMoney;
}
