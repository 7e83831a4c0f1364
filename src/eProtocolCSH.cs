/// <summary>
/// Main message number of the treasure slot server, as seen from its machine screen.
/// </summary>
public enum eProtocolCSH
{
    GAME = 26,
}
