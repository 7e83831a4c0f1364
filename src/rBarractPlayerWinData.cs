/// <summary>
/// Holds two five-slot int arrays of win amounts, SelfWinMoney and OtherPlayerWin, and Clear zeroes
/// both in place.
/// </summary>
public class rBarractPlayerWinData
{
    public int[] SelfWinMoney;

    public int[] OtherPlayerWin;

    public rBarractPlayerWinData()
    {
        SelfWinMoney = new int[5];
        OtherPlayerWin = new int[5];
    }

    /// <summary>
    /// Clears the existing arrays instead of allocating new ones, so code that already holds a
    /// reference to either array sees the zeros.
    /// </summary>
    public void Clear()
    {
        for(int i = 0; i < SelfWinMoney.Length; ++i)
        {
            SelfWinMoney[i] = 0;
        }

        for(int i = 0; i < OtherPlayerWin.Length; ++i)
        {
            OtherPlayerWin[i] = 0;
        }
    }
}
