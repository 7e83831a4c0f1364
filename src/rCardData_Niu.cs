/// <summary>
/// One niu niu hand: the five card values, the bet, the win, the winning streak and
/// whether the doubled bet was applied.
/// </summary>
public class rCardData_Niu
{
    public byte[] Cards;
    public int BetMoney;
    public int WinMoney;
    public byte WinCount;
    /// <summary>
    /// 1 once the seat's doubled bet has been applied this round.
    /// </summary>
    public byte IsHaveDouble;

    public rCardData_Niu()
    {
        Cards = new byte[5];
    }

    public void Clear()
    {
        for (int i = 0; i < Cards.Length; i++)
        {
            Cards[i] = 0;
        }
        BetMoney = 0;
        WinMoney = 0;
        WinCount = 0;
        IsHaveDouble = 0;
    }
}
