/// <summary>
/// Parameter of the table-game list screens (TableSelect, BlackJackTable, BingoSelect, MahjongSelect,
/// SportGame): the game, and a title text and room as rUI_Select has them.
/// </summary>
public struct rUI_TableSelect
{
    public int GameType;
    public string Content;
    public ushort RegID;

    public rUI_TableSelect(int vGameType, string vContent = "", ushort vRegID = 0)
    {
        this.GameType = vGameType;
        this.Content = vContent;
        this.RegID = vRegID;
    }
}
