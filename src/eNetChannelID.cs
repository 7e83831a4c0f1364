/// <summary>
/// Main message numbers of the slot games' groups in TProtocolMgr.Init (Hero 37, Gibow 15, Fruit 16, Ocean 21,
/// TSGirls 23, Flower 24, Myth 27, SanGo 28, South 32, Joker 38, Hula 35).
/// </summary>
public enum eNetChannelID
{
    Heroslt = 37,
    Jinboslt = 15,
    Fruitsslt = 16,
    Heartsslt = 21,
    Tsgirlsslt = 23,
    Flowerslt = 24,
    Mythslt = 27,
    Sangoslt = 28,
    Southslt = 32,
    Jokerslt = 38,
    Hulagirlslt = 35,
}
