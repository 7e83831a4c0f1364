/// <summary>
/// Box of another player (eUI.Watch): who, and the watch, talk, add-friend and transfer buttons.
/// </summary>
public struct rUI_Watch
{
    public int PlayerID;
    public string Name;
    public OnUIClickEvent BTN_Watch;
    public OnUIClickEvent BTN_Talk;
    public OnUIClickEvent BTN_Add;
    public OnUIClickEvent BTN_Transfer;

    public rUI_Watch(int vPlayerID, string vName, OnUIClickEvent vBTN_Watch, OnUIClickEvent vBTN_Talk, OnUIClickEvent vBTN_Add, OnUIClickEvent vBTN_Transfer)
    {
        this.PlayerID = vPlayerID;
        this.Name = vName;
        this.BTN_Watch = vBTN_Watch;
        this.BTN_Talk = vBTN_Talk;
        this.BTN_Add = vBTN_Add;
        this.BTN_Transfer = vBTN_Transfer;
    }
}
