/// <summary>
/// Ask to download a game (eUI.Download); confirm gets GameKind.
/// </summary>
public struct rUI_Download
{
    public string Title;                // 標題
    public string Text;                 // 內容
    public eResData GameKind;           // 遊戲
    public OnUIClickEvent BTN_Confirm;  // 確定
    public OnUIClickEvent BTN_Cancel;   // 取消

    public rUI_Download(string vTitle, string vText, eResData vGameKind, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel)
    {
        Title = vTitle;
        Text = vText;
        GameKind = vGameKind;
        BTN_Confirm = vBTN_Confirm;
        BTN_Cancel = vBTN_Cancel;
    }
}
