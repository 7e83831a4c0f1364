/// <summary>
/// Message that slides in at the top (eUI.TopMsg).
/// </summary>
public struct rUI_TopMsg
{
    public string Title;                // 標題
    public string Text;                 // 內容
}
