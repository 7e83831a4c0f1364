/// <summary>
/// Message box with one button (eUI.OneBtnMsg). Without a handler the button closes the box; with a close
/// time the box runs CloseEvent when the count-down ends.
/// </summary>
public struct rUI_OneBtnMsg
{
    public string Title;
    public string Text;
    public string ButtnText;
    public OnUIClickEvent BTN_Confirm;
    public bool IsShowClose;
    public float fCloseTime;
    public OnUIClickEvent CloseEvent;

    public rUI_OneBtnMsg(string vTitle, string vText, string vButtnText, OnUIClickEvent vBTN_Confirm = null, bool vIsShowClose = false, float vfCloseTime = 0f, OnUIClickEvent vCloseEvent = null)
    {
        this.Title = vTitle;
        this.Text = vText;
        this.ButtnText = vButtnText;
        this.BTN_Confirm = vBTN_Confirm;
        this.IsShowClose = vIsShowClose;
        this.fCloseTime = vfCloseTime;
        this.CloseEvent = vCloseEvent;
    }
}
