/// <summary>
/// Sic bo bets placed but not sent yet: the amount per area (29) and their total.
/// </summary>
public class rTempCoinAry
{
    public rBetCoinAry[] BetCoinAry;
    public int TotalMoney;

    public rTempCoinAry()
    {
        BetCoinAry = new rBetCoinAry[29];
        TotalMoney = 0;
    }
}
