/// <summary>
/// One-button message (eUI.OneBtnMsg); a null confirm closes the box. IsShowClose shows the back
/// button. With fCloseTime above 0 the box counts down and then calls CloseEvent (or closes).
/// </summary>
public struct rUI_OneBtnMsg
{
    public string Title;                // 標題
    public string Text;                 // 內容
    public string ButtnText;            // 按鈕文字
    public OnUIClickEvent BTN_Confirm;  // 確定
    public bool IsShowClose;            // 顯示關閉按鈕
    public float fCloseTime;            // 自動關閉秒數
    public OnUIClickEvent CloseEvent;   // 自動關閉回呼

    public rUI_OneBtnMsg(string vTitle, string vText, string vButtnText, OnUIClickEvent vBTN_Confirm = null, bool vIsShowClose = true, float vfCloseTime = 0f, OnUIClickEvent vCloseEvent = null)
    {
        Title = vTitle;
        Text = vText;
        ButtnText = vButtnText;
        BTN_Confirm = vBTN_Confirm;
        IsShowClose = vIsShowClose;
        fCloseTime = vfCloseTime;
        CloseEvent = vCloseEvent;
    }
}
