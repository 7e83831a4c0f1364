/// <summary>
/// Messages of the insurance box (safe): group 254 of TProtocolMgr.Init, whose replies 254/5..9 go
/// to TUI_InsuranceBox (initial password, password input, password change, take money, save money).
/// </summary>
public static class NetLogic
{
    public enum eMessageKind
    {
        MainCmd = 254,
    }

    public enum eProtocol
    {
        MegType_Box_Password_Init = 5,
        MegType_Box_Password_Input = 6,
        MegType_Box_Password_Change = 7,
        MegType_Box_Take_Money = 8,
        MegType_Box_Save_Money = 9,
    }
}
