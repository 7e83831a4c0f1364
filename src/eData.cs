/// <summary>
/// String ids of the data table that the south slot names; GetDataString takes an int, so these
/// are int constants. The first three are the ids its sibling slots use for the same messages.
/// </summary>
public static class eData
{
    public const int COMMON_ASK_OPENSHOP = 60061;
    public const int COMMON_BUTTON_OPENSHOP = 65111;
    public const int COMMON_SHOP_GAME_MONEY = 60292;
    public const int FRUIT_RECORD_NORMAL = 0;
}
