using LanmeLor.Memory;

/// <summary>
/// One scratch card on sale as the card list sends it: its type, number, price, cards left, the
/// level and VIP it needs and the big prize; Msg carries the buy reply on to the card screen.
/// </summary>
public struct rLuckyCardSaleInfoType
{
    public ushort CardType;
    public ushort CardNumber;
    public int Price;
    public int LastCount;
    public ushort UserLevel;
    public ushort UserVip;
    public int BigLotteryMoney;
    public ByteArrayBuffer Msg;
}
