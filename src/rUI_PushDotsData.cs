/// <summary>
/// Parameter of the push-dots table as the entry reply carries it: the table's bet limit, the four coin
/// values to pick from, the smallest and largest chip, and the player's money.
/// </summary>
public struct rUI_PushDotsData
{
    public int MaxBet;
    public int[] Money;
    public int MinChip;
    public int MaxChip;
    public int CurrentMoney;

    public rUI_PushDotsData(int vMaxBet, int[] vMoney, int vMinChip, int vMaxChip, int vCurrentMoney)
    {
        this.MaxBet = vMaxBet;
        this.Money = vMoney;
        this.MinChip = vMinChip;
        this.MaxChip = vMaxChip;
        this.CurrentMoney = vCurrentMoney;
    }
}
