/// <summary>
/// One niu niu hand: the five card values, the bet, the win and the winning streak.
/// </summary>
public class rCardData_Niu
{
    public byte[] Cards;
    public int BetMoney;
    public int WinMoney;
    public byte WinCount;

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
    }
}
