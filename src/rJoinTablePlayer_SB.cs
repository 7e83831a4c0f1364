/// <summary>
/// A sic bo seat: the shared table-player fields plus the seat it is drawn at on this client.
/// </summary>
public class rJoinTablePlayer_SB : rJoinTablePlayer
{
    public byte GameSeatIdx;
}
