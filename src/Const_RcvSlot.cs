using LanmeLor.Memory;

/// <summary>
/// Hands the slot replies of the lobby group (14/104 leave, 105 start, 106 stop, 107 coin change,
/// 109 keep the table, 110 into the table, 117 table data) to the slot that speaks them, the JumboWin
/// slot (it asks to enter with 14/110). The error byte is already read where the reply has one,
/// except for the coin change, whose error the slot takes with the buffer. A reply that arrives
/// while the slot is not open is dropped.
/// </summary>
public static class Const_RcvSlot
{
    private static OJumboWinSlot GetSlot()
    {
        TUI_JumboWinSlot vUI = GameInfo.UIMgr.GetUI(eUI.JumboWinSlot) as TUI_JumboWinSlot;
        if (vUI == null)
            return null;
        return vUI.Slot;
    }

    public static void SlotRcvLeaveTable(ByteArrayBuffer vMsg)
    {
        OJumboWinSlot vSlot = GetSlot();
        if (vSlot != null)
            vSlot.Rcv_Quit(vMsg);
    }

    public static void SlotRcvStart(ByteArrayBuffer vMsg)
    {
        OJumboWinSlot vSlot = GetSlot();
        if (vSlot != null)
            vSlot.Rcv_Startup(vMsg);
    }

    public static void SlotRcvStopdown(ByteArrayBuffer vMsg)
    {
        OJumboWinSlot vSlot = GetSlot();
        if (vSlot != null)
            vSlot.Rcv_Stopdown(vMsg);
    }

    public static void SlotRcvChangeCoin(ByteArrayBuffer vMsg)
    {
        OJumboWinSlot vSlot = GetSlot();
        if (vSlot == null)
            return;
        byte vErr = vMsg.ReadByte();
        vSlot.Rcv_ChangeCoin(vMsg, vErr);
    }

    public static void SlotRcvSaveTable(ByteArrayBuffer vMsg)
    {
        OJumboWinSlot vSlot = GetSlot();
        if (vSlot != null)
            vSlot.Rcv_Keep(vMsg);
    }

    public static void SlotRcvDoInTo(ByteArrayBuffer vMsg)
    {
        OJumboWinSlot vSlot = GetSlot();
        if (vSlot != null)
            vSlot.DoInto(vMsg);
    }

    public static void SlotRcvDataInfo(ByteArrayBuffer vMsg)
    {
        OJumboWinSlot vSlot = GetSlot();
        if (vSlot != null)
            vSlot.Rcv_UpdataSlotData(vMsg);
    }
}
