/// <summary>
/// Box that asks before leaving a game (eUI.QuitTip).
/// </summary>
public struct rUI_QuitTip
{
    public string Title;
    public string Text;
    public OnUIClickEvent BTN_Confirm;
    public OnUIClickEvent BTN_Cancel;
    public OnUIClickEvent BTN_Back;

    public rUI_QuitTip(string vTitle, string vText, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel, OnUIClickEvent vBTN_Back)
    {
        this.Title = vTitle;
        this.Text = vText;
        this.BTN_Confirm = vBTN_Confirm;
        this.BTN_Cancel = vBTN_Cancel;
        this.BTN_Back = vBTN_Back;
    }
}
