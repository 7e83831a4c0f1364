/// <summary>
/// Message box with confirm and cancel (eUI.HaveBtnMsg). Both buttons get Value; an empty button title
/// keeps the box's own text, and a missing cancel handler just closes the box.
/// </summary>
public struct rUI_HaveBtnMsg
{
    public string Title;
    public string Text;
    public int Value;
    public OnUIClickEvent BTN_Confirm;
    public OnUIClickEvent BTN_Cancel;
    public string ConfirmTitle;
    public string CancelTitle;
    public bool ExitBtn;
    public float fCloseTime;
    public OnUIClickEvent CloseEvent;

    public rUI_HaveBtnMsg(string vTitle, string vText, int vValue, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel, string vConfirmTitle = "", string vCancelTitle = "", bool vExitBtn = false, float vfCloseTime = 0f, OnUIClickEvent vCloseEvent = null)
    {
        this.Title = vTitle;
        this.Text = vText;
        this.Value = vValue;
        this.BTN_Confirm = vBTN_Confirm;
        this.BTN_Cancel = vBTN_Cancel;
        this.ConfirmTitle = vConfirmTitle;
        this.CancelTitle = vCancelTitle;
        this.ExitBtn = vExitBtn;
        this.fCloseTime = vfCloseTime;
        this.CloseEvent = vCloseEvent;
    }
}
