/// <summary>
/// Main message numbers of the lobby's game requests (TProtocolMgr.Init groups): PLAY 14 is the slot lobby, AIM 27 Myth,
/// TAIWAN5CARD 41 the little games, and the table games have one group each, in the order OUIGameInfo.GetNetPro maps
/// the game ids: 10 BlackJack -> 18, 12 SicBo -> 20, 13 NiuNiu -> 22, 15 RedDog -> 31, 17 PushDots -> 33,
/// 14 LuckyCard -> 25, 16 Bingo -> 30, 18 Mahjong -> 34, 19 SportGame -> 39, 20 HorseRace -> 40, 23 Baccarat -> 46.
/// </summary>
public enum eProList
{
    PLAY = 14,
    HORSERACE = 18,
    IMPERIAL = 20,
    ROULETTE = 22,
    SCRATCH = 25,
    AIM = 27,
    BINGO = 30,
    BLACKJACK = 31,
    BACCARAT = 33,
    MAHJONG = 34,
    TEEN = 39,
    DT = 40,
    TAIWAN5CARD = 41,
    LANDLORD = 46,
}
