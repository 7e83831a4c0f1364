/// <summary>
/// One queued bubble notice: its text (colour tag included) and its font scale.
/// </summary>
public struct rUI_BubbleUpMsg
{
    public string Text;
    public float Scale;
}
