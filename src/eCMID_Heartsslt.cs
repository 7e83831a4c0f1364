/// <summary>
/// Sub numbers of the Ocean slot group (21); no reply fixes RCV_SYSTEMMESSAGE, so it is numbered from 0.
/// </summary>
public enum eCMID_Heartsslt
{
    RCV_SYSTEMMESSAGE = 0,
}
