/// <summary>
/// Sub number of the sky son enter-table message (Rcv_036_010 answers it).
/// </summary>
public enum eMsgMainCL
{
    Login = 10,
}
