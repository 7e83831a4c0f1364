/// <summary>
/// Three sequential stages: None is zero, Show is one and FadeOut is two.
/// </summary>
public enum eChatStage
{
    None,
    Show,
    FadeOut
}
