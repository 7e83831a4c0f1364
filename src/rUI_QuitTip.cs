/// <summary>
/// Ask before leaving a game (eUI.QuitTip); a null back handler closes the box.
/// </summary>
public struct rUI_QuitTip
{
    public string Title;                // 標題
    public string Text;                 // 內容
    public OnUIClickEvent BTN_Confirm;  // 確定
    public OnUIClickEvent BTN_Cancel;   // 取消
    public OnUIClickEvent BTN_Back;     // 返回

    public rUI_QuitTip(string vTitle, string vText, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel, OnUIClickEvent vBTN_Back)
    {
        Title = vTitle;
        Text = vText;
        BTN_Confirm = vBTN_Confirm;
        BTN_Cancel = vBTN_Cancel;
        BTN_Back = vBTN_Back;
    }
}
