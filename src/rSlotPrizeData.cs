/// <summary>
/// 水果機 大獎 相關資料
/// </summary>
public struct rSlotPrizeData
{
    public int PlayerID;
    public byte GameType;
    public byte RegID;
    public byte TableID;
    public byte Kind;
    public int Coin;
    public byte Count;
    public ushort Cycle;
    public double RecTime;

    public byte[] Yube;

    /// <summary>
    /// Zeroes every number and gives Yube an 8-byte array; default(rSlotPrizeData) leaves Yube
    /// null, so build the struct here before writing Yube.
    /// </summary>
    public rSlotPrizeData( bool vNew )
    {
        PlayerID = 0;
        GameType = 0;
        RegID = 0;
        TableID = 0;
        Kind = 0;
        Coin = 0;
        Count = 0;
        Cycle = 0;
        RecTime = 0;

        Yube = new byte[8];
    }
}

/// <summary>
/// 水果機 近期中獎 相關資料
/// </summary>
public struct rSlotPrizeRecord
{
    // 日期
    public string Date;
    //機種
    public string Machine;
    //獎項
    public string PrizeItem;
    //幾倍籌碼
    public string Money;

    /// <summary>
    /// All four fields are display strings, Money included, so no arithmetic is done on them here.
    /// </summary>
    public rSlotPrizeRecord(string vDate, string vMachine, string vPrizeItem, string vMoney)
    {
        Date = vDate;
        Machine = vMachine;
        PrizeItem = vPrizeItem;
        Money = vMoney;
    }
}
