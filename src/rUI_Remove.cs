/// <summary>
/// Ask to remove a downloaded game (eUI.Remove); confirm gets GameKind.
/// </summary>
public struct rUI_Remove
{
    public string Title;                // 標題
    public string Text;                 // 內容
    public eResData GameKind;           // 遊戲
    public OnUIClickEvent BTN_Confirm;  // 確定
    public OnUIClickEvent BTN_Cancel;   // 取消
}
