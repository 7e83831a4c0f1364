/// <summary>
/// Box that asks before a purchase (eUI.Purchase).
/// </summary>
public struct rUI_Purchase
{
    public string Title;
    public string Text;
    public OnUIClickEvent BTN_Confirm;
    public OnUIClickEvent BTN_Cancel;

    public rUI_Purchase(string vTitle, string vText, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel)
    {
        this.Title = vTitle;
        this.Text = vText;
        this.BTN_Confirm = vBTN_Confirm;
        this.BTN_Cancel = vBTN_Cancel;
    }
}
