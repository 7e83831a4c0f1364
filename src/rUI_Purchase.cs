/// <summary>
/// Ask to confirm a purchase (eUI.Purchase).
/// </summary>
public struct rUI_Purchase
{
    public string Title;                // 標題
    public string Text;                 // 內容
    public OnUIClickEvent BTN_Confirm;  // 確定
    public OnUIClickEvent BTN_Cancel;   // 取消

    public rUI_Purchase(string vTitle, string vText, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel)
    {
        Title = vTitle;
        Text = vText;
        BTN_Confirm = vBTN_Confirm;
        BTN_Cancel = vBTN_Cancel;
    }
}
