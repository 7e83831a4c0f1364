/// <summary>
/// Sub numbers of the Joker slot group (38); no reply fixes RCV_SYSTEMMESSAGE, so it is numbered from 0.
/// </summary>
public enum eCMID_Jokerslt
{
    RCV_SYSTEMMESSAGE = 0,
}
