/// <summary>
/// One cell of the "beat the number" scratch game: its number and prize.
/// </summary>
public struct rScratchPlayOneInfo
{
    public byte myNum;
    public int lotteryMoney;

    public rScratchPlayOneInfo(byte vNum, int vLotteryMoney)
    {
        myNum = vNum;
        lotteryMoney = vLotteryMoney;
    }
}
