/// <summary>
/// Change-name box (eUI.ChangeName).
/// </summary>
public struct rUI_ChangeName
{
    public string Title;                // 標題
    public string GameName;             // 名稱
    public OnUIClickEvent BTN_Confirm;  // 確定
}
