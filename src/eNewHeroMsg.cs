/// <summary>
/// Sub numbers of the hero slot messages; the replies come back on the same numbers
/// (Rcv_037_004 to Rcv_037_009).
/// </summary>
public enum eNewHeroMsg
{
    C2S_QUIT = 4,
    C2S_STARTUP = 5,
    C2S_STOPDOWN = 6,
    C2S_CHANGE_COIN = 7,
    C2S_KEEP = 9,
}
