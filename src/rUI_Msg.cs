/// <summary>
/// Message box (eUI.Msg): title and text; only the back button closes it.
/// </summary>
public struct rUI_Msg
{
    public string Title;                // 標題
    public string Text;                 // 內容
    public OnUIClickEvent CloseEvent;   // not read by the box

    public rUI_Msg(string vTitle, string vText, OnUIClickEvent vCloseEvent = null)
    {
        Title = vTitle;
        Text = vText;
        CloseEvent = vCloseEvent;
    }
}
