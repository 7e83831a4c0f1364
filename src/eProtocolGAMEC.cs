/// <summary>
/// Guess-box challenge of the treasure slot; Rcv_026_011 answers it.
/// </summary>
public enum eProtocolGAMEC
{
    TREASURE_CHALLENGE = 11,
}
