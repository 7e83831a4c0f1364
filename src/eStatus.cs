/// <summary>
/// States read by the joker and hula slots: Running is the ready net state (TNetStatus.Normal,
/// compared with the int TNetMgr.Status); SlotAutoStopMsg is the game kind the hula slot passes to
/// the auto-play dialog.
/// </summary>
public static class eStatus
{
    public const int Running = TNetStatus.Normal;
    public const int SlotAutoStopMsg = (int)eGameKind.HulaSlot;
}
