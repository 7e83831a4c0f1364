/// <summary>
/// Sub numbers of the Flower slot group (24); no reply fixes RCV_SYSTEMMESSAGE, so it is numbered from 0.
/// </summary>
public enum eCMID_Flowerslt
{
    RCV_SYSTEMMESSAGE = 0,
}
