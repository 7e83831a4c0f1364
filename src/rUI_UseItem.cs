/// <summary>
/// Ask to use an item (eUI.UseItem): its icon name in Mat_Object and its name.
/// </summary>
public struct rUI_UseItem
{
    public string Icon;                 // 圖示
    public string Name;                 // 名稱
    public OnUIClickEvent BTN_Confirm;  // 確定
    public OnUIClickEvent BTN_Cancel;   // 取消
}
