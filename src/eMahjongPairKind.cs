/// <summary>
/// Four sequential values: None is zero, Eat one, Bump two and Bar three.
/// </summary>
public enum eMahjongPairKind
{
    None,
    Eat,
    Bump,
    Bar
}
