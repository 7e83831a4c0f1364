/// <summary>
/// Roulette requests: start answers on Rcv_007_001 with the prize, result on Rcv_007_002.
/// </summary>
public enum eQueryCode
{
    ROULETTE_START = 1,
    ROULETTE_RESULT = 2,
}
