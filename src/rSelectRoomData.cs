/// <summary>
/// One room of the select-room list, as the room-list reply carries it (MaxBet and LimitMaxCoin
/// only for some games).
/// </summary>
public class rSelectRoomData
{
    public byte TableKind;
    public int LimitMinCoin;
    public int BaseBet;
    public int MaxBet;
    public int LimitMaxCoin;
}
