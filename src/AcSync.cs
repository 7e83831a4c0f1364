/// <summary>
/// Sub numbers of the horse race requests: a bet (answered on Rcv_040_004), clearing the bets
/// (Rcv_040_013), and leaving auto mode, which has no reply.
/// </summary>
public class AcSync
{
	public enum HorseRace
	{
		Bet = 4,
		NotAuto = 5,
		Cancel = 13,
	}
}
