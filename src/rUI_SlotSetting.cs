/// <summary>
/// Settings box of a slot (eUI.SlotSetting): its text, the introduce, info and close buttons, and the
/// red dot of the info button.
/// </summary>
public struct rUI_SlotSetting
{
    public string Text;
    public OnUIClickEvent BTN_SlotIntroduce;
    public OnUIClickEvent BTN_Info;
    public OnUIClickEvent BTN_Close;
    public bool RedPoint;

    public rUI_SlotSetting(string vText, OnUIClickEvent vBTN_SlotIntroduce, OnUIClickEvent vBTN_Info, OnUIClickEvent vBTN_Close, bool vRedPoint)
    {
        this.Text = vText;
        this.BTN_SlotIntroduce = vBTN_SlotIntroduce;
        this.BTN_Info = vBTN_Info;
        this.BTN_Close = vBTN_Close;
        this.RedPoint = vRedPoint;
    }
}
