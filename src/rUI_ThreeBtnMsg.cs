/// <summary>
/// Three-button message (eUI.ThreeBtnMsg); both confirm buttons get Value.
/// </summary>
public struct rUI_ThreeBtnMsg
{
    public string Title;                // 標題
    public string Text;                 // 內容
    public int Value;                   // 按鈕參數
    public OnUIClickEvent BTN_Confirm;  // 確定
    public OnUIClickEvent BTN_Confirm2; // 確定2
    public OnUIClickEvent BTN_Cancel;   // 取消
    public string ConfirmTitle;         // 確定按鈕文字
    public string ConfirmTitle2;        // 確定2按鈕文字
    public string CancelTitle;          // 取消按鈕文字
    public bool ExitBtn;                // 顯示關閉按鈕
}
