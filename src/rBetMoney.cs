/// <summary>
/// One sic bo bet: the area (1 to 29) and the amount on it, as sent and received.
/// </summary>
public class rBetMoney
{
    public byte BetKind;
    public int BetMoney;
}
