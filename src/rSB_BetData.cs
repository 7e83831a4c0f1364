/// <summary>
/// The local player's sic bo bets: the amount on each of the 29 areas and their total.
/// </summary>
public class rSB_BetData
{
    public int[] Money;
    public int TotalMoney;

    public rSB_BetData()
    {
        Money = new int[29];
        TotalMoney = 0;
    }
}
