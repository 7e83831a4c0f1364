/// <summary>
/// The amount on one sic bo bet area, as a repeat-bet reply sends it (one per area).
/// </summary>
public class rBetCoinAry
{
    public int TotalMoney;
}
