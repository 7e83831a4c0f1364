/// <summary>
/// Sub numbers of the SanGo slot group (28); no reply fixes RCV_SYSTEMMESSAGE, so it is numbered from 0.
/// </summary>
public enum eCMID_Sangoslt
{
    RCV_SYSTEMMESSAGE = 0,
}
