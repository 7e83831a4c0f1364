/// <summary>
/// Prize-record box of a game (eUI.SlotDataInfo): the game id, the close button and the count text.
/// </summary>
public struct rUI_SlotDataInfo
{
    public int GameType;
    public OnUIClickEvent BTN_Close;
    public string Num;

    public rUI_SlotDataInfo(int vGameType, OnUIClickEvent vBTN_Close, string vNum = "")
    {
        this.GameType = vGameType;
        this.BTN_Close = vBTN_Close;
        this.Num = vNum;
    }
}
