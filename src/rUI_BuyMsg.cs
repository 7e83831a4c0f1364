/// <summary>
/// Scratch card buy box (eUI.BuyMsg): Text is a game-string key; three buttons with their titles.
/// </summary>
public struct rUI_BuyMsg
{
    public string Title;                // 標題
    public string Text;                 // 內容
    public int Value;                   // 按鈕參數
    public OnUIClickEvent BTN_Confirm;  // 確定
    public OnUIClickEvent BTN_Cancel;   // 取消
    public OnUIClickEvent BTN_Record;   // 紀錄
    public string ConfirmTitle;         // 確定按鈕文字
    public string CancelTitle;          // 取消按鈕文字
    public string RecordTitle;          // 紀錄按鈕文字
    public bool ExitBtn;                // 顯示關閉按鈕

    public rUI_BuyMsg(string vTitle, string vText, int vValue, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel, OnUIClickEvent vBTN_Record, string vConfirmTitle, string vCancelTitle, string vRecordTitle, bool vExitBtn)
    {
        Title = vTitle;
        Text = vText;
        Value = vValue;
        BTN_Confirm = vBTN_Confirm;
        BTN_Cancel = vBTN_Cancel;
        BTN_Record = vBTN_Record;
        ConfirmTitle = vConfirmTitle;
        CancelTitle = vCancelTitle;
        RecordTitle = vRecordTitle;
        ExitBtn = vExitBtn;
    }
}
