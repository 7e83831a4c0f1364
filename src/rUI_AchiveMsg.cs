/// <summary>
/// Achievement notice (eUI.AchiveMsg): Index picks the medal icon (1-3, 4-6, 7-9), Value is the
/// text.
/// </summary>
public struct rUI_AchiveMsg
{
    public int Index;                   // 圖示
    public string Value;                // 內容

    public rUI_AchiveMsg(int vIndex, string vValue)
    {
        Index = vIndex;
        Value = vValue;
    }
}
