/// <summary>
/// Main message numbers of the table-game servers, handed to SendMessage without a cast, so bytes.
/// MSG_GCD_CARRAY is the treasure slot's group 26, MSG_GCD_BACCARAT Baccarat's group 46 and MSG_GCD_LONGFUHU
/// the dragon-tiger group 47; the others have no group here and are numbered from 0 in first-use order.
/// </summary>
public static class eMsgType
{
    public const byte MSG_GCD_BACCARAT = 46;
    public const byte MSG_GCD_FRUIT = 0;
    public const byte MSG_GCD_GOLDENFLOWER = 1;
    public const byte MSG_GCD_LANDLORD = 2;
    public const byte MSG_GCD_THIRTEEN = 3;
    public const byte MSG_GCD_LONGFUHU = 47;
    public const byte MSG_GCD_CARRAY = 26;
}
