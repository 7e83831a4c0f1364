/// <summary>
/// Requests of the CowCow table (group 44), answered on the same pair: entering a room by 44/1 (into the
/// table), leaving by 44/2 (Rcv_Quit), asking for the room list again by 44/4 (the hundred-table info).
/// </summary>
public enum eCowCow_SendCmd
{
    RequestEnterRoom = 1,
    Exit = 2,
    ReSelectInRoom = 4,
}
