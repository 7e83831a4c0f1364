/// <summary>
/// One seat's sic bo bets: the amount on each of the 29 areas, their total and the round's win.
/// </summary>
public class rPlayerBetData
{
    public int[] Money;
    public int TotalMoney;
    public int WinMoney;

    public rPlayerBetData()
    {
        Money = new int[29];
        TotalMoney = 0;
        WinMoney = 0;
    }
}
