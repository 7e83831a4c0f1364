/// <summary>
/// Buy box of the scratch cards (eUI.BuyMsg): the card's text, the confirm, cancel and record buttons
/// and their titles.
/// </summary>
public struct rUI_BuyMsg
{
    public string Title;
    public string Text;
    public int Value;
    public OnUIClickEvent BTN_Confirm;
    public OnUIClickEvent BTN_Cancel;
    public OnUIClickEvent BTN_Record;
    public string ConfirmTitle;
    public string CancelTitle;
    public string RecordTitle;
    public bool ExitBtn;

    public rUI_BuyMsg(string vTitle, string vText, int vValue, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel, OnUIClickEvent vBTN_Record, string vConfirmTitle, string vCancelTitle, string vRecordTitle, bool vExitBtn = false)
    {
        this.Title = vTitle;
        this.Text = vText;
        this.Value = vValue;
        this.BTN_Confirm = vBTN_Confirm;
        this.BTN_Cancel = vBTN_Cancel;
        this.BTN_Record = vBTN_Record;
        this.ConfirmTitle = vConfirmTitle;
        this.CancelTitle = vCancelTitle;
        this.RecordTitle = vRecordTitle;
        this.ExitBtn = vExitBtn;
    }
}
