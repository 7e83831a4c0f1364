/// <summary>
/// Box shown while the server looks for a table (eUI.WaitMatchingTableMsg): the seconds to wait, the
/// text and its animated dots, the match button, and whether leaving is offered.
/// </summary>
public struct rUI_WaitMatchingTableMsg
{
    public int WaitSecond;
    public string Text;
    public string AnimText;
    public OnUIClickEvent BTN_Match;
    public bool ExitWaitMatch;
    public OnUIClickEvent BTN_Exit;

    public rUI_WaitMatchingTableMsg(int vWaitSecond, string vText, string vAnimText, OnUIClickEvent vBTN_Match, bool vExitWaitMatch = false, OnUIClickEvent vBTN_Exit = null)
    {
        this.WaitSecond = vWaitSecond;
        this.Text = vText;
        this.AnimText = vAnimText;
        this.BTN_Match = vBTN_Match;
        this.ExitWaitMatch = vExitWaitMatch;
        this.BTN_Exit = vBTN_Exit;
    }
}
