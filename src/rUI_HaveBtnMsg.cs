/// <summary>
/// Two-button message (eUI.HaveBtnMsg). Both buttons get Value; empty button titles keep the
/// default texts; a null cancel closes the box. With fCloseTime above 0 the box counts down and
/// then calls CloseEvent (or closes).
/// </summary>
public struct rUI_HaveBtnMsg
{
    public string Title;                // 標題
    public string Text;                 // 內容
    public int Value;                   // 按鈕參數
    public OnUIClickEvent BTN_Confirm;  // 確定
    public OnUIClickEvent BTN_Cancel;   // 取消
    public string ConfirmTitle;         // 確定按鈕文字
    public string CancelTitle;          // 取消按鈕文字
    public bool ExitBtn;                // 顯示關閉按鈕
    public float fCloseTime;            // 自動關閉秒數
    public OnUIClickEvent CloseEvent;   // 自動關閉回呼

    public rUI_HaveBtnMsg(string vTitle, string vText, int vValue, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel, string vConfirmTitle = "", string vCancelTitle = "", bool vExitBtn = false, float vfCloseTime = 0f, OnUIClickEvent vCloseEvent = null)
    {
        Title = vTitle;
        Text = vText;
        Value = vValue;
        BTN_Confirm = vBTN_Confirm;
        BTN_Cancel = vBTN_Cancel;
        ConfirmTitle = vConfirmTitle;
        CancelTitle = vCancelTitle;
        ExitBtn = vExitBtn;
        fCloseTime = vfCloseTime;
        CloseEvent = vCloseEvent;
    }
}
