/// <summary>
/// Waiting for a table (eUI.WaitMatchingTable): Text gets one AnimText per second left; when
/// WaitSecond runs out BTN_Match is called. ExitWaitMatch shows a back button wired to BTN_Exit.
/// </summary>
public struct rUI_WaitMatchingTableMsg
{
    public int WaitSecond;              // 等待秒數
    public string Text;                 // 內容
    public string AnimText;             // 動畫文字
    public OnUIClickEvent BTN_Match;    // 配桌
    public bool ExitWaitMatch;          // 可離開
    public OnUIClickEvent BTN_Exit;     // 離開

    public rUI_WaitMatchingTableMsg(int vWaitSecond, string vText, string vAnimText, OnUIClickEvent vBTN_Match, bool vExitWaitMatch = false, OnUIClickEvent vBTN_Exit = null)
    {
        WaitSecond = vWaitSecond;
        Text = vText;
        AnimText = vAnimText;
        BTN_Match = vBTN_Match;
        ExitWaitMatch = vExitWaitMatch;
        BTN_Exit = vBTN_Exit;
    }
}
