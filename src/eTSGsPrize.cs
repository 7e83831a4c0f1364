/// <summary>
/// TS girls record kinds: below 10 a named prize, 10 and 11 the two bonus games.
/// </summary>
public enum eTSGsPrize
{
    TSGS_AO = 10,
    TSGS_BONUS = 10,
    TSGS_BONUS_JACKPOT = 11,
}
