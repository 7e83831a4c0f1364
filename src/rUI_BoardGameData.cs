/// <summary>
/// What a table game's screen is opened with: the table and seat, and the bet limits. A new value
/// allows every chip of the table games, from the lowest (20) to the highest (50000), with the
/// highest chip as the table limit; Rcv_IntoTableInfo then takes the limits from the open list.
/// </summary>
public struct rUI_BoardGameData
{
    public byte TableID;
    public byte SeatIdx;
    public int MinBetCoin;
    public int MaxBetCoin;
    public int LimitMaxBet;

    public rUI_BoardGameData(byte vTableID, byte vSeatIdx)
    {
        this.TableID = vTableID;
        this.SeatIdx = vSeatIdx;
        this.MinBetCoin = 20;
        this.MaxBetCoin = 50000;
        this.LimitMaxBet = 50000;
    }
}
