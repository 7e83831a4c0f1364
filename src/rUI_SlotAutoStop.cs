/// <summary>
/// Parameter of the auto-spin options screen (eUI.SlotAuto): the game whose options it shows; a slot may
/// also hand over its current auto-stop settings, a close handler and whether auto play is kept.
/// </summary>
public struct rUI_SlotAutoStop
{
    public int GameType;
    public TBaseSlotAutoStop AutoStop;
    public OnUIClickEvent BTN_Close;
    public bool IsKeepAuto;

    public rUI_SlotAutoStop(int vGameType, TBaseSlotAutoStop vAutoStop = null, OnUIClickEvent vBTN_Close = null, bool vIsKeepAuto = false)
    {
        this.GameType = vGameType;
        this.AutoStop = vAutoStop;
        this.BTN_Close = vBTN_Close;
        this.IsKeepAuto = vIsKeepAuto;
    }
}
