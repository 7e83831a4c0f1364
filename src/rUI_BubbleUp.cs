/// <summary>
/// Floating bubble text (eUI.BubbleUp) at a scale; CallBack runs after it has faded and closed.
/// </summary>
public struct rUI_BubbleUp
{
    public string Text;                 // 內容
    public float Scale;                 // 縮放
    public EVT_Update CallBack;         // 結束回呼

    public rUI_BubbleUp(string vText, float vScale, EVT_Update vCallBack)
    {
        Text = vText;
        Scale = vScale;
        CallBack = vCallBack;
    }
}
