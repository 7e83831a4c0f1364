/// <summary>
/// Notice of a reached achievement (eUI.AchiveMsg): its sequence number and its text.
/// </summary>
public struct rUI_AchiveMsg
{
    public int Index;
    public string Value;

    public rUI_AchiveMsg(int vIndex, string vValue)
    {
        this.Index = vIndex;
        this.Value = vValue;
    }
}
