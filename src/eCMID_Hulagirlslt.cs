/// <summary>
/// Sub numbers of the Hula slot group (35); no reply fixes RCV_SYSTEMMESSAGE, so it is numbered from 0.
/// </summary>
public enum eCMID_Hulagirlslt
{
    RCV_SYSTEMMESSAGE = 0,
}
