/// <summary>
/// Sub numbers of the Myth slot group (27): ENTER_AREA is answered by the table list on 27/5. No reply fixes
/// RCV_SYSTEMMESSAGE, so it is numbered from 0.
/// </summary>
public enum eCMID_Mythslt
{
    RCV_SYSTEMMESSAGE = 0,
    ENTER_AREA = 5,
}
