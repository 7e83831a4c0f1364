/// <summary>
/// Kinds of the lobby's game list as RoleMgr.ShowGameKind holds them; Exper is the experience hall, 3 as in
/// FrameworkEnum.GAME_SERVER_KIND_COWKIN.
/// </summary>
public enum eShowGameKind
{
    Exper = 3,
}
