/// <summary>
/// Kinds of the lobby's game list (GameInfo.RoleMgr.ShowGameKind): 1 slots, 2 table games, 3 the experience
/// hall, whose money is SMoney (TRoleMgr shows SMoney when ShowGameKind is 3; OUIInfo puts the tabs for 1 and 2
/// in slots 1 and 2).
/// </summary>
public static class FrameworkEnum
{
    public const byte GAME_SERVER_KIND_SLOT = 1;
    public const byte GAME_SERVER_KIND_TABLE = 2;
    public const byte GAME_SERVER_KIND_COWKIN = 3;

    /// <summary>
    /// Key appended to the web requests' hash source; the same placeholder OUITopBar uses for the gift
    /// page.
    /// </summary>
    public const string API_KEY = "YOUR_GIFT_HASH_SALT";
}
