/// <summary>
/// Sub numbers of the Hero slot group (37); the system message comes back on 37/3 (Rcv_037_003).
/// </summary>
public enum eCMID_Heroslt
{
    RCV_SYSTEMMESSAGE = 3,
}
