/// <summary>
/// Welcome box of a game (eUI.WelcomeMsg).
/// </summary>
public struct rUI_WelcomeMsg
{
    public string Title;
    public string Text;
    public OnUIClickEvent BTN_Confirm;

    public rUI_WelcomeMsg(string vTitle, string vText, OnUIClickEvent vBTN_Confirm)
    {
        this.Title = vTitle;
        this.Text = vText;
        this.BTN_Confirm = vBTN_Confirm;
    }
}
