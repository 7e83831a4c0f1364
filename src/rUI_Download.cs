/// <summary>
/// Box that offers to download a game (eUI.Download).
/// </summary>
public struct rUI_Download
{
    public string Title;
    public string Text;
    public eResData GameKind;
    public OnUIClickEvent BTN_Confirm;
    public OnUIClickEvent BTN_Cancel;

    public rUI_Download(string vTitle, string vText, eResData vGameKind, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel)
    {
        this.Title = vTitle;
        this.Text = vText;
        this.GameKind = vGameKind;
        this.BTN_Confirm = vBTN_Confirm;
        this.BTN_Cancel = vBTN_Cancel;
    }
}
