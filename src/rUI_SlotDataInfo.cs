/// <summary>
/// Prize record box (eUI.SlotDataInfo) of a game type; Num is passed on for the scratch card (type
/// 14).
/// </summary>
public struct rUI_SlotDataInfo
{
    public int GameType;                // 遊戲種類
    public OnUIClickEvent BTN_Close;    // 關閉
    public string Num;                  // 卡號

    public rUI_SlotDataInfo(int vGameType, OnUIClickEvent vBTN_Close, string vNum = "")
    {
        GameType = vGameType;
        BTN_Close = vBTN_Close;
        Num = vNum;
    }
}
