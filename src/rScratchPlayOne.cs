/// <summary>
/// The "beat the number" scratch game: the number to beat and the cells; NumCount is 0 until a
/// card has been dealt.
/// </summary>
public struct rScratchPlayOne
{
    public byte OtherNum;
    public byte NumCount;
    public rScratchPlayOneInfo[] Info;

    public rScratchPlayOne(byte vOtherNum, byte vNumCount)
    {
        OtherNum = vOtherNum;
        NumCount = vNumCount;
        Info = new rScratchPlayOneInfo[vNumCount];
    }
}
