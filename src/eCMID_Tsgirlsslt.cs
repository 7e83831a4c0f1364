/// <summary>
/// Sub numbers of the TSGirls slot group (23); no reply fixes RCV_SYSTEMMESSAGE, so it is numbered from 0.
/// </summary>
public enum eCMID_Tsgirlsslt
{
    RCV_SYSTEMMESSAGE = 0,
}
