/// <summary>
/// Myth slot messages (group 27); the sub numbers are the ones TUI_MythSlot.Rcv_MythSlot handles.
/// </summary>
public enum CmdSGS
{
    RES_EXIT_GAME_ROOM = 2,
    RES_EXCHANGE = 4,
    RES_START_SPIN_ACTION = 7,
    RES_STOP_SPIN_ACTION = 8,
    CL_GAMEPLAY = 27,
}
