/// <summary>
/// Sub numbers of the South slot group (32); no reply fixes RCV_SYSTEMMESSAGE, so it is numbered from 0.
/// </summary>
public enum eCMID_Southslt
{
    RCV_SYSTEMMESSAGE = 0,
}
