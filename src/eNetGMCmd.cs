/// <summary>
/// Sub numbers of the hula slot messages; Rcv_035_004 to Rcv_035_010 pass them to
/// TUI_HulaSlot.Rcv_HulaSlot.
/// </summary>
public enum eNetGMCmd
{
    Hula_Quit = 4,
    Hula_Rotate = 5,
    Hula_Stop = 6,
    Hula_ChangeCoin = 7,
    Hula_GetJPMoney = 8,
    Hula_Keep = 9,
    Hula_Into = 10,
    Into_Game = 10,
}
