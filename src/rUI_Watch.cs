/// <summary>
/// Player actions box (eUI.Watch): watch, talk and add get PlayerID, transfer gets Name.
/// </summary>
public struct rUI_Watch
{
    public int PlayerID;                // 玩家ID
    public string Name;                 // 名稱
    public OnUIClickEvent BTN_Watch;    // 觀看
    public OnUIClickEvent BTN_Talk;     // 密語
    public OnUIClickEvent BTN_Add;      // 加好友
    public OnUIClickEvent BTN_Transfer; // 轉帳

    public rUI_Watch(int vPlayerID, string vName, OnUIClickEvent vBTN_Watch, OnUIClickEvent vBTN_Talk, OnUIClickEvent vBTN_Add, OnUIClickEvent vBTN_Transfer)
    {
        PlayerID = vPlayerID;
        Name = vName;
        BTN_Watch = vBTN_Watch;
        BTN_Talk = vBTN_Talk;
        BTN_Add = vBTN_Add;
        BTN_Transfer = vBTN_Transfer;
    }
}
