/// <summary>
/// Game kinds of the slot prize records and of the NiuNiu and RedDog tables, by game id where the game is one of
/// this product's (the record texts tell which: FruitParty uses Const_Fruit's names, Gibow Const_Gibow's, HulaHoop
/// Const_Hula's, Myth Const_Myth's, SanGo Const_SanGo's, SuperTreasure Const_Treasure's, TSGs Const_TSGs's).
/// The other record kinds name no game here and are numbered from 0 in first-use order.
/// </summary>
public enum GameKind
{
    WaterMargin = 0,
    FruitParty = Const_Game.GAME_FRUIT,
    Gibow = Const_Game.GAME_GIBOW,
    AFU = 1,
    HulaHoop = Const_Game.GAME_HULA,
    Taiji = 2,
    Myth = Const_Game.GAME_MYTH,
    Moon = 3,
    SanGo = Const_Game.GAME_SANGO,
    Arabian = 4,
    North = 5,
    SuperTreasure = Const_Game.GAME_TRRESURE,
    TSGs = Const_Game.GAME_TSGS,
    Hotrod = 6,
    TreasureTrove = 7,
    NiuNiu = Const_Game.GAME_NIUNIU,
    RedDog = Const_Game.GAME_REDDOG,
}
