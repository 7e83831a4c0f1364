/// <summary>
/// Prize and rate of one new hero spin, as the startup reply gives them.
/// </summary>
public struct rNewHeroPrize
{
    public byte Prize;
    public byte Rate;

    public rNewHeroPrize(byte vPrize, byte vRate)
    {
        this.Prize = vPrize;
        this.Rate = vRate;
    }
}
