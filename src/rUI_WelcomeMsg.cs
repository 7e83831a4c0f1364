/// <summary>
/// Welcome message shown on entering a game (eUI.WelcomeMsg).
/// </summary>
public struct rUI_WelcomeMsg
{
    public string Title;                // 標題
    public string Text;                 // 內容
    public OnUIClickEvent BTN_Confirm;  // 確定

    public rUI_WelcomeMsg(string vTitle, string vText, OnUIClickEvent vBTN_Confirm)
    {
        Title = vTitle;
        Text = vText;
        BTN_Confirm = vBTN_Confirm;
    }
}
