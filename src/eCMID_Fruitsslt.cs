/// <summary>
/// Sub numbers of the Fruit slot group (16); no reply fixes RCV_SYSTEMMESSAGE, so it is numbered from 0.
/// </summary>
public enum eCMID_Fruitsslt
{
    RCV_SYSTEMMESSAGE = 0,
}
