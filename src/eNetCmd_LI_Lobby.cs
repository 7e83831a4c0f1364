/// <summary>
/// Messages of the exchange (free prize) counter, group 10: the package list answers on 10/11 (TUI_Shop.Rcv_ExchagneData),
/// an exchange on 10/15.
/// </summary>
public enum eNetCmd_LI_Lobby
{
    MainHead = 10,
    Format_Package = 11,
    Sub_Convert_Format = 15,
}
