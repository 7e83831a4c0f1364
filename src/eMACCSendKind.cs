/// <summary>
/// Sub numbers of the treasure slot requests, matching the replies Rcv_026_004 to Rcv_026_012.
/// </summary>
public enum eMACCSendKind
{
    QUIT = 4,
    BET = 5,
    END = 6,
    CHAGE = 7,
    KEEP = 9,
    EXITY = 12,
}
