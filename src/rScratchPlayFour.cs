/// <summary>
/// The "daily win" scratch game: the prize, how many symbols are the player's and the symbols.
/// </summary>
public class rScratchPlayFour
{
    public int LotteryMoney;
    public byte MyCount;
    public ushort[] Info;

    public rScratchPlayFour(int vLotteryMoney, byte vMyCount, byte vOtherCount)
    {
        LotteryMoney = vLotteryMoney;
        MyCount = vMyCount;
        Info = new ushort[vOtherCount];
    }
}
