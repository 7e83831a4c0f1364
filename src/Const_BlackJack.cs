/*
 * Black jack data shapes and constants. rCardData holds card bytes, points, type and bets for up
 * to two hands, and rCardObj_BJ holds the matching UI objects in the same shape. Const_BlackJack
 * gives message ids, point and texture lookups by card id 1 to 52, seat and chip positions, and
 * the stage, card type, message and command numbers.
 */
using UnityEngine;


public class rJoinTablePlayer_BJ : rJoinTablePlayer
{
    public byte GameSeatIdx;
}

public class rCardData
{
    public byte[][] Cards;
    public byte[] Point;
    public byte[] CardType;
    public byte[] CardNum;
    public byte NowActionDeck;
    public Const_BlackJack.BJCommandKind CommandKind;

    public int[] BetMoney;
    public int[] WinMoney;

    public byte IsInsure;
    public int InsureMoney;
    public int BeforeMoney;

    public byte WinCount;

    public rCardData()
    {
        // Hand 0 has 11 card slots and hand 1 has 5; Point, CardType, CardNum, BetMoney and
        // WinMoney are indexed by the same hand number, 0 or 1.
        Cards = new byte[2][];
        Cards[0] = new byte[11];
        Cards[1] = new byte[5];
        Point = new byte[2];
        CardType = new byte[2];
        CardNum = new byte[2];
        // Starts at 1, not 0, while the per-hand arrays are indexed 0 and 1.
        NowActionDeck = 1;
        CommandKind = Const_BlackJack.BJCommandKind.BJCommandKind_None;
        BetMoney = new int[2];
        WinMoney = new int[2];
        IsInsure = 0;
        InsureMoney = 0;
        BeforeMoney = 0;
        WinCount = 0;
    }
}
public class rBCData
{
    public int TotalMoney;
}

public class rCardObj_BJ
{
    public UITexture[][] Card_Tex;
    public UILabel[] Card_Point;
    public GameObject[] Card_Type;
    public GameObject[] Card_Win;
    public GameObject[] Card_Lose;
    public GameObject[] Card_Draw;
    public UILabel[] Card_Bet_Split;	// For Split Use
    public GameObject[] Card_MoveChip;
    public UISprite[][] Card_MoveChip_Sprite;
    public GameObject[] Card_BustWord;	// For Burst True Effect Use
    public UILabel[] Card_MoneyChange;
    public GameObject[] Catd_Clap;

    public GameObject Card_WinCount;

    public GameObject[] Card_BJEffect;

    public rCardObj_BJ()
    {
        // Same 11 and 5 slot shape as rCardData.Cards.
        Card_Tex = new UITexture[2][];
        Card_Tex[0] = new UITexture[11];
        Card_Tex[1] = new UITexture[5];
        Card_Point = new UILabel[2];
        Card_Type = new GameObject[2];
        Card_Win = new GameObject[2];
        Card_Lose = new GameObject[2];
        Card_Draw = new GameObject[2];
        Card_Bet_Split = new UILabel[2];
        Card_MoveChip = new GameObject[2];
        Card_MoveChip_Sprite = new UISprite[2][];
        Card_MoveChip_Sprite[0] = new UISprite[10];
        Card_MoveChip_Sprite[1] = new UISprite[10];
        Card_BustWord = new GameObject[2];
        Card_MoneyChange = new UILabel[2];
        Catd_Clap = new GameObject[2];
        Card_BJEffect = new GameObject[2];
        // Stays null until assigned; the elements of every array field also start null.
        Card_WinCount = null;
    }
}

public class rBetChipData
{
    public byte ChipIdx;
    public string ChipSpriteName;
}

public static class Const_BlackJack
{
    /// <summary>
    /// Fifteen message ids at indexes 0 to 14; index 0 is empty, and 60093 sits at both 6 and 11,
    /// so those two indexes show the same text.
    /// </summary>
    public static string[] ErrMsg = new string[]   {
        "",
	    "60108",
        "60078",
        "60109",
        "60079",
        "60103",
	    "60093",
        "60110",
        "60111",
        "60112",
        "60086",
        "60093",
        "60085",
        "60091",
        "60099"
    };

    /// <summary>
    /// The point of card id n is ((n - 1) % 13) + 1 capped at 10, with index 0 for no card, so an
    /// ace is stored as 1.
    /// </summary>
    public static byte[] POKER_BJ_POINT = new byte[]
	{
		0, 
		1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 10, 10, 10,	// S
		1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 10, 10, 10,	// H
		1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 10, 10, 10,	// F
		1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 10, 10, 10	// D
	};

    /// <summary>
    /// Suit blocks run S, H, D, F here, while POKER_BJ_POINT's comments name S, H, F, D; every
    /// block holds the same 13 points, so point lookups match either way. The order differs from
    /// Const_Baccarat.POKER_BCT_Texture, so ids 27 to 52 name other textures there.
    /// </summary>
    public static string[] POKER_BJ_Texture = new string[]
	{
		"card_face",
		"S_01", "S_02", "S_03", "S_04", "S_05", "S_06", "S_07", "S_08", "S_09", "S_10", 
		"S_11", "S_12", "S_13",
		"H_01", "H_02", "H_03", "H_04", "H_05", "H_06", "H_07", "H_08", "H_09", "H_10", 
		"H_11", "H_12", "H_13",
		"D_01", "D_02", "D_03", "D_04", "D_05", "D_06", "D_07", "D_08", "D_09", "D_10", 
		"D_11", "D_12", "D_13",
		"F_01", "F_02", "F_03", "F_04", "F_05", "F_06", "F_07", "F_08", "F_09", "F_10", 
		"F_11", "F_12", "F_13",
	};

    public static Vector3[] POKER_BJ_DEALSTARTPOS =
    {
	    new Vector3(120f, 15f, 0f),
	    new Vector3(-260f,150f,0f),
	    new Vector3(-80f, 240f, 0f),
	    new Vector3(120f, 310f, 0f),
	    new Vector3(320f, 240f, 0f),
	    new Vector3(500f, 150f, 0f)
    };

    /// <summary>
    /// Each recover position is the deal position of the same index moved 280 to the left with the
    /// same y; for example, (120, 15) becomes (-160, 15).
    /// </summary>
    public static Vector3[] POKER_BJ_CARDRECOVERPOS =
    {
	    new Vector3(-160f, 15f, 0f),
	    new Vector3(-540f,150f,0f),
	    new Vector3(-360f, 240f, 0f),
	    new Vector3(-160f, 310f, 0f),
	    new Vector3(40f, 240f, 0f),
	    new Vector3(220f, 150f, 0f)
    };

    /// <summary>
    /// Five card slots, a row of three with two below; the split version narrows the spacing from
    /// 30 to 20 and the drop from 30 to 25.
    /// </summary>
    public static Vector3[] POKER_BJ_CARDMOVEPOS =
    {
	    new Vector3(-30f, 0f, 0),
	    new Vector3(0f, 0f, 0f),
	    new Vector3(30f, 0f, 0f),
	    new Vector3(-15f, -30f, 0f),
	    new Vector3(15f,-30f, 0f)
    };

    public static Vector3[] POKER_BJ_CARDMOVEPOS_SPLIT =
    {
	    new Vector3(-20f, 0f, 0),
	    new Vector3(0f, 0f, 0f),
	    new Vector3(20f, 0f, 0f),
	    new Vector3(-10f, -25f, 0f),
	    new Vector3(10f,-25f, 0f)
    };

    /// <summary>
    /// 牌型名稱，索引對應 BJCardType
    /// </summary>
    public static string[] POKER_BJ_CARDTYPENAME = 
    {
        "",
        "",
        "BlackJack",
        "777",
        "Level5",
        "",
        "",
        "",
    };

    /// <summary>
    /// Index 0 of this array and the two below is a zero vector, so indexes 1 to 5 carry the
    /// positions; BANKPOS mirrors left to right, 1 against 5 and 2 against 4.
    /// </summary>
    public static Vector3[] POKER_BJ_CHIPMOVE_STARTPOS =
    {
        new Vector3(0f, 0f, 0f),
        new Vector3(-65f, 65f, 0f),
        new Vector3(5f, 50f, 0),
        new Vector3(0f, 75f, 0),
        new Vector3(-5f, 50f, 0),
        new Vector3(65f, 65f, 0f),
    };

    public static Vector3[] POKER_BJ_CHIPMOVE_BANKPOS =
    {
        new Vector3(0f, 0f, 0f),
        new Vector3(-380f, 130f, 0f),
        new Vector3(-200f, 230, 0f),
        new Vector3(0f, 300, 0f),
        new Vector3(200, 230, 0f),
        new Vector3(380, 130f, 0f),
    };

    public static Vector3[] POKER_BJ_CHIPMOVE_PLAYERPOS = {
        new Vector3(0f, 0f, 0f),
        new Vector3(0f, -80f, 0f),
        new Vector3(0f, -80f, 0f),
        new Vector3(0f, -80f, 0f),
        new Vector3(0f, -80f, 0f),
        new Vector3(0f, -80f, 0f),
    };

    /// <summary>
    /// BJ 動作情況
    /// </summary>
    public enum BJStage
    {
        /// <summary>
        /// Values 0 to 13 in declared order; None is 0 and is the default.
        /// </summary>
        BJActKind_None,
        BJActKind_ReadyGame,    // Start Round(Server)
        BJActKind_BeginWager,   // Start Betting
        BJActKind_DealAll,      // Deal 4 Card(Server)
        BJActKind_Insure,       // Insure Round
        BJActKind_Player_Open,	// BlackJack => One Card Or Three Card Or Five Card
        BJActKind_Player_Hit,	// Get One Card
        BJActKind_Player_GiveUp,// Give Up
        BJActKind_Banker_Open,	// Two Card
        BJActKind_Banker_Hit,	// Get One Card
        BJActKind_EndGame,      // End Round(Server)
        BJActKind_Split,        // 分牌
        BJActKind_DoubleBet,    // 二次下注
        BJActKind_ExChangeCoin, // 莊家兌籌碼
    }

    /// <summary>
    /// BJ 牌型
    /// </summary>
    public static class BJCardType
    {
        /// <summary>
        /// These are byte constants, not an enum, so they go straight into rCardData.CardType
        /// without a cast. The aliases below share these values, so a switch can list only one name
        /// of each pair.
        /// </summary>
        public const byte BJCardType_None = 0;
        public const byte BJCardType_TwoValue = 1;    // 2 ~ 21
        public const byte BJCardType_BlackJack = 2;   // Black jack
        public const byte BJCardType_777 = 3;         // 7 7 7
        public const byte BJCardType_FiveLevel = 4;   // > 5 三公
        public const byte BJCardType_Burst = 5;       // > 21 爆掉
        // The table's names for the same types.
        public const byte BJCardType_Point = BJCardType_TwoValue;
        public const byte BJCardType_Three7 = BJCardType_777;
        public const byte BJCardType_Level5 = BJCardType_FiveLevel;
        public const byte BJCardType_Bust = BJCardType_Burst;
    }

    /// <summary>
    /// Message group of the black jack table (the 18 that TProtocolMgr.Init registers).
    /// </summary>
    public enum ProtocolKind
    {
        BJProtocolKind_Table = 18,
    }

    /// <summary>
    /// Requests of the table, each on the number its reply is registered under in group 18.
    /// </summary>
    public enum TableAction
    {
        /// <summary>
        /// Values are sparse: 4, 5, 7, 8 and 15 to 17. A cast from any other int gives an unnamed
        /// value.
        /// </summary>
        BJSendAction_Bet = 4,
        BJSendAction_Insure = 5,
        BJSendAction_Open = 7,
        BJSendAction_QuitTable = 8,
        BJSendAction_ClearBet = 15,
        BJSendAction_ContinueBet = 16,
        BJSendAction_ChangeCoin = 17,
    }

    /// <summary>
    /// Kinds of a player's action in reply 18-12.
    /// </summary>
    public enum ABCKind
    {
        /// <summary>
        /// Implicit values 0 to 9, so the default value is BJActionKind_Bet, not a none kind.
        /// </summary>
        BJActionKind_Bet,
        BJActionKind_Insurance,
        BJActionKind_Player_Open,
        BJActionKind_Player_Hit,
        BJActionKind_Player_GiveUp,
        BJActionKind_Banker_Open,
        BJActionKind_Banker_Hit,
        BJActionKind_Split,
        BJActionKind_Double,
        BJActionKind_ClearBet,
    }

    /// <summary>
    /// BJ 指令
    /// </summary>
    public enum BJCommandKind
    {
        /// <summary>
        /// rCardData starts with None; the others are 1 to 4.
        /// </summary>
        BJCommandKind_None = 0,
        BJCommandKind_GiveUp = 1,
        BJCommandKind_Hit = 2,
        BJCommandKind_Double = 3,
        BJCommandKind_Split = 4,
    }
    /// <summary>
    /// Scene hierarchy paths under Panel_BlackJack/BJContainer.
    /// </summary>
    public static string InsuranceMsgBox = "Panel_BlackJack/BJContainer/InsuranceMsgBox";
    public static string BetContainer = "Panel_BlackJack/BJContainer/BetContainer";
    public static string CommandContainer = "Panel_BlackJack/BJContainer/CommandContainer";
}
