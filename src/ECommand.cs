/// <summary>
/// Sub numbers of the slot lobby group 14; USERINFO asks for a game's table list, answered on 14/4.
/// </summary>
public enum ECommand
{
    USERINFO = 4,
}
