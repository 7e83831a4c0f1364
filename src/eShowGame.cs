/// <summary>
/// Lobby tab kinds assigned to the byte TRoleMgr.ShowGameKind; Slots is the slot tab.
/// </summary>
public static class eShowGame
{
    public const byte Slots = FrameworkEnum.GAME_SERVER_KIND_SLOT;
}
