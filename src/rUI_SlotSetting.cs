/// <summary>
/// Slot settings box (eUI.SlotSetting): the machine's text, its buttons and the red dot.
/// </summary>
public struct rUI_SlotSetting
{
    public string Text;                 // 內容
    public OnUIClickEvent BTN_Info;     // 資訊
    public OnUIClickEvent BTN_SlotIntroduce; // 介紹
    public OnUIClickEvent BTN_Close;    // 關閉
    public bool RedPoint;               // 紅點

    public rUI_SlotSetting(string vText, OnUIClickEvent vBTN_Info, OnUIClickEvent vBTN_SlotIntroduce, OnUIClickEvent vBTN_Close, bool vRedPoint)
    {
        Text = vText;
        BTN_Info = vBTN_Info;
        BTN_SlotIntroduce = vBTN_SlotIntroduce;
        BTN_Close = vBTN_Close;
        RedPoint = vRedPoint;
    }
}
