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

    // Game kinds of the in-game item bar (OUIItemBar.GameKind is the slot's game id): the lobby, the
    // three older slots that share Slot_ObjMark (Hero, Gibow, Fruit), and the slots with their own
    // item marks (South, Nangoku_ObjMark; Joker, JokerSlot_ObjMark; MowCow, CowKing_ObjMark). SPIN
    // and COWKING_LOCK name no game here and take the numbers after the hall kinds.
    public const byte GAME_SERVER_KIND_GAME_LOBBY = Const_Game.GAME_LOBBY;
    public const byte GAME_SERVER_KIND_SLOT1 = Const_Game.GAME_HERO;
    public const byte GAME_SERVER_KIND_SLOT2 = Const_Game.GAME_GIBOW;
    public const byte GAME_SERVER_KIND_SLOT3 = Const_Game.GAME_FRUIT;
    public const byte GAME_SERVER_KIND_NANGOKU = Const_Game.GAME_SOUTH;
    public const byte GAME_SERVER_KIND_JOKERSLOT = Const_Game.GAME_JOKER;
    public const byte GAME_SERVER_KIND_COWKING = Const_Game.GAME_MOWCOW;
    public const byte GAME_SERVER_KIND_SPIN = 4;
    public const byte GAME_SERVER_KIND_COWKING_LOCK = 5;

    /// <summary>
    /// Key appended to the web requests' hash source; the same placeholder OUITopBar uses for the gift
    /// page.
    /// </summary>
    public const string API_KEY = "YOUR_GIFT_HASH_SALT";
}
