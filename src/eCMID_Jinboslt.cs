/// <summary>
/// Sub numbers of the Gibow slot group (15); no reply fixes RCV_SYSTEMMESSAGE, so it is numbered from 0.
/// </summary>
public enum eCMID_Jinboslt
{
    RCV_SYSTEMMESSAGE = 0,
}
