/// <summary>
/// Parameter of the slot table-list screen (eUI.Select): the game, whether it is an activity table, the
/// room (reg id), the title text, the coin rate and the minimum money.
/// </summary>
public struct rUI_Select
{
    public int GameType;
    public bool IsActivity;
    public ushort RegID;
    public string Content;
    public int CoinRate;
    public int SmallMoney;

    public rUI_Select(int vGameType, bool vIsActivity = false, ushort vRegID = 0, string vContent = "", int vCoinRate = 0, int vSmallMoney = 0)
    {
        this.GameType = vGameType;
        this.IsActivity = vIsActivity;
        this.RegID = vRegID;
        this.Content = vContent;
        this.CoinRate = vCoinRate;
        this.SmallMoney = vSmallMoney;
    }
}
