/// <summary>
/// Extends rJoinTablePlayer with one byte seat index, GameSeatIdx, which defaults to zero.
/// </summary>
public class rJoinTablePlayer_BCT : rJoinTablePlayer
{
    public byte GameSeatIdx;
}
