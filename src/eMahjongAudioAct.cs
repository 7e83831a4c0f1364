/// <summary>
/// There is no None member: Eat is zero and the default value, and SelfHu is five.
/// </summary>
public enum eMahjongAudioAct
{
    Eat,
    Bump,
    Bar,
    Listen,
    Hu,
    SelfHu 
}
