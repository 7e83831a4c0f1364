/// <summary>
/// One row of the "bigger or smaller" scratch game: the two numbers and the prize.
/// </summary>
public struct rScratchPlayThreeInfo
{
    public ushort NumberA;
    public ushort NumberB;
    public int Money;

    public rScratchPlayThreeInfo(ushort vNumberA, ushort vNumberB, int vMoney)
    {
        NumberA = vNumberA;
        NumberB = vNumberB;
        Money = vMoney;
    }
}
