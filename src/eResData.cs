/// <summary>
/// Explicit anchors group the numbers: NONE to COIN take 0 to 3, table games take 10 to 24 with 11
/// skipped, slots start at 110, mini-games start at 201, SLOTGAMELIST is 254 and VIDEO is 999.
/// </summary>
public enum eResData
{
    NONE = 0,
    LOBBY,
    DATA,
    COIN,
    BLACKJACK = 10,
    SICBO = 12,
    NIUNIU = 13,
    LUCKYCARD = 14,
    REDDOG = 15,
    BINGO = 16,
    PUSHDOTS = 17,
    MAHJONG = 18,
    SPORTGAME = 19,
    HORSERACE = 20,
    COWCOWTABLE = 21,
    GRABBANKERCOW = 22,
    BACCARAT = 23,
    DTFight = 24,

    //---------Slot----------
    HEROSLOT = 110,
    /// <summary>
    /// Values are implicit from here, GIBOWSLOT at 111 up to JUMBOWINSLOT at 125, so inserting a
    /// member shifts every later slot value.
    /// </summary>
    GIBOWSLOT,
    FRUITSLOT,
    OCEANSLOT,

    TSGSSLOT,
    FLOWERSLOT,
    TREASURESLOT,
    MYTHSLOT,
    SOUTHSLOT,

    SANGOSLOT,
    JOKERSLOT,
    HULASLOT,
    SKYSONSLOT,
    MOWCOWSLOT,

    ISLANDSLOT,
    JUMBOWINSLOT,
    //---------Slot----------
    //---------小游戲----------
    LITTLEGAMELIST = 201,
    ASKGOD,
    BASKETBALL,
    /// <summary>
    /// These are aliases: RD_MuteAskGod equals ASKGOD at 202 and RD_Basketball equals BASKETBALL at
    /// 203.
    /// </summary>
    RD_MuteAskGod = ASKGOD,
    RD_Basketball = BASKETBALL,
    //---------小游戲----------
    SLOTGAMELIST = 254,
    VIDEO = 999
}
