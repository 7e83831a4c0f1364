/// <summary>
/// One of the player's numbers in the "lucky numbers" scratch game, with its prize.
/// </summary>
public struct rScratchPlayFiveInfo
{
    public byte PlayerNum;
    public int Money;

    public rScratchPlayFiveInfo(byte vPlayerNum, int vMoney)
    {
        PlayerNum = vPlayerNum;
        Money = vMoney;
    }
}
