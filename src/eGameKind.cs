/// <summary>
/// Game kinds as the int ids that GameInfo.RoleMgr.GameKind, the screens and the server use, so
/// every member is a plain int constant (callers compare and switch on ints). Kinds of this
/// product carry the Const_Game.GAME_* id of their game; several names stand for the same game
/// (Bull = BlackJack, Dice = SicBo, VideoPoker = CowCowCard = NiuNiu, LuckySix = RedDog,
/// VegasDots = PushDots, RACING = HorseRace, BULLBULL = COWCOW = CowCowTable, BaccaratTable =
/// BACCARAT = Baccarat, DragonTiger = LONGFUHU = DTFight, Tarot = AskGod, Scratch = LuckyCard).
/// Kinds that no game of this product has are numbered in the order the code first uses them,
/// skipping every id that Const_Game gives a game, so they never match a real game; GrabBanker is the
/// horse race's id: TProtocolMgr.ChangeTableMsg rebuilds the horse race's rooms (Rcv_040_018) with the
/// top bet and the most coin a bet, which Rcv_SelectRoomInfo reads for GrabBanker and ShowHand only.
/// Const_Common.eGameKind and Const_Game.eGameKind name this same class.
/// </summary>
public class eGameKind
{
    protected eGameKind() { }

    public const int GAMEKIND_LOBBY = Const_Game.GAME_LOBBY;

    public const int Bull = Const_Game.GAME_BLACKJACK;
    public const int BlackJack = Const_Game.GAME_BLACKJACK;
    public const int Dice = Const_Game.GAME_SICBO;
    public const int VideoPoker = Const_Game.GAME_NIUNIU;
    public const int CowCowCard = Const_Game.GAME_NIUNIU;
    public const int Scratch = Const_Game.GAME_LUCKYCARD;
    public const int LuckyCard = Const_Game.GAME_LUCKYCARD;
    public const int RedDog = Const_Game.GAME_REDDOG;
    public const int LuckySix = Const_Game.GAME_REDDOG;
    public const int Bingo = Const_Game.GAME_BINGO;
    public const int PushDots = Const_Game.GAME_PUSHDOTS;
    public const int VegasDots = Const_Game.GAME_PUSHDOTS;
    public const int HorseRace = Const_Game.GAME_HORSERACE;
    public const int RACING = Const_Game.GAME_HORSERACE;
    public const int CowCowTable = Const_Game.GAME_COWCOWTABLE;
    public const int COWCOW = Const_Game.GAME_COWCOWTABLE;
    public const int BULLBULL = Const_Game.GAME_COWCOWTABLE;
    public const int GrabBankerCow = Const_Game.GAME_GRABBANKERCOW;
    public const int Baccarat = Const_Game.GAME_BACCARAT;
    public const int BaccaratTable = Const_Game.GAME_BACCARAT;
    public const int BACCARAT = Const_Game.GAME_BACCARAT;
    public const int DTFight = Const_Game.GAME_DTFIGHT;
    public const int DragonTiger = Const_Game.GAME_DTFIGHT;
    public const int LONGFUHU = Const_Game.GAME_DTFIGHT;

    public const int NewHeroSlot = Const_Game.GAME_HERO;
    public const int Gibow = Const_Game.GAME_GIBOW;
    public const int FruitMachine = Const_Game.GAME_FRUIT;
    public const int OceanSlot = Const_Game.GAME_OCEAN;
    public const int TSGirlsSlot = Const_Game.GAME_TSGS;
    public const int FlowerSlot = Const_Game.GAME_FLOWER;
    public const int TreasureSlot = Const_Game.GAME_TRRESURE;
    public const int MythSlot = Const_Game.GAME_MYTH;
    public const int SouthSlot = Const_Game.GAME_SOUTH;
    public const int SanGoSlot = Const_Game.GAME_SANGO;
    public const int JokerSlot = Const_Game.GAME_JOKER;
    public const int HulaSlot = Const_Game.GAME_HULA;
    public const int SkySonSlot = Const_Game.GAME_SKYSON;
    public const int MowCowSlot = Const_Game.GAME_MOWCOW;

    public const int Tarot = Const_Game.GAME_ASKGOD;
    public const int Basketball = Const_Game.GAME_BASKETBALL;

    public const int AutoDice = 4;
    public const int Lottery = 5;
    public const int HiLo_Top = 6;
    public const int GoldenSuitFortuneWheel = 7;
    public const int GrabBanker = Const_Game.GAME_HORSERACE;
    public const int ShowHand = 9;
    public const int FRUIT = 11;
    public const int GOLDENFLOWER = 25;
    public const int LANDLORD = 26;
    public const int THIRTEEN = 27;
    public const int BETTING = 28;
}
