/*
 * Fixed baccarat tables: the round, bet and result enums, area indexes, per-card lookups of
 * points, textures and offsets by card id 1 to 52 (0 meaning no card), and Unity positions for
 * dealing, recovering cards and flying chips. Apart from the consts and _TotalCardNum, the fields
 * are plain static arrays, so a write through any of them changes what every other reader sees.
 */
using UnityEngine;


public static class Const_Baccarat
{
	public static readonly int _TotalCardNum = ( 8 * 52 );	// 8副牌

	public enum eHBActionKind
	{
		HBActionKind_None	= 0x00,
		HBActionKind_NewGame,
		HBActionKind_BeginBet,
		HBActionKind_Result,
		HBActionKind_EndGame,
		HBActionKind_Shuffle
	}

	/// <summary>
	/// Bet kinds 1 to 5, with None as 0; POKER_BCT_BETAREANAME is indexed by these values, so entry
	/// 1 is PlayerArea.
	/// </summary>
	public enum eHBBetKind
	{
		HBBetKind_None	= 0x00,
		HBBetKind_PlayerWin,
		HBBetKind_BankerWin,
		HBBetKind_Tie,
		HBBetKind_PlayerPair,
		HBBetKind_BankerPair
	}

	/// <summary>
	/// Twelve results in three groups of four: player win is 1 to 4, banker win 5 to 8 and tie 9 to
	/// 12. Within a group the offset is 0 for no pair, 1 for player pair, 2 for banker pair and 3
	/// for both, so banker win with both pairs is 5 + 3 = 8.
	/// </summary>
	public enum eHBPrizeKind
	{
		HBPrizeKind_None = 0x00,
		HBPrizeKind_PlayerWin,
		HBPrizeKind_PlayerW_PlayerPair,
		HBPrizeKind_PlayerW_BankerPair,
		HBPrizeKind_PlayerW_BothPair,
		HBPrizeKind_BankerWin,
		HBPrizeKind_BankerW_PlayerPair,
		HBPrizeKind_BankerW_BankerPair,
		HBPrizeKind_BankerW_BothPair,
		HBPrizeKind_Tie,
		HBPrizeKind_Tie_PlayerPair,
		HBPrizeKind_Tie_BankerPair,
		HBPrizeKind_Tie_BothPair,
		// The result board's names for the same twelve results, kept in their banker, player and
		// tie groups.
		HBPrizeKind_Banker = HBPrizeKind_BankerWin,
		/// <summary>
		/// Each alias shares its value with a name above, so ToString or Enum.GetName on such a
		/// value may give either name; compare values, not strings.
		/// </summary>
		HBPrizeKind_BankerDragon = HBPrizeKind_BankerW_PlayerPair,
		HBPrizeKind_BankerPair = HBPrizeKind_BankerW_BankerPair,
		HBPrizeKind_PerfectPair = HBPrizeKind_BankerW_BothPair,
		HBPrizeKind_Player = HBPrizeKind_PlayerWin,
		HBPrizeKind_PlayerPair = HBPrizeKind_PlayerW_PlayerPair,
		HBPrizeKind_PlayerDragon = HBPrizeKind_PlayerW_BankerPair,
		HBPrizeKind_EitherPair = HBPrizeKind_PlayerW_BothPair,
		HBPrizeKind_TiePlayerPair = HBPrizeKind_Tie_PlayerPair,
		HBPrizeKind_TieBankerPair = HBPrizeKind_Tie_BankerPair,
		HBPrizeKind_TiePerfectPair = HBPrizeKind_Tie_BothPair
	}

	/// <summary>
	/// Bet areas as 0-based indexes, one below eHBBetKind (the table's area i is bet kind i + 1).
	/// </summary>
	public const int BACCARAT_AREAIDX_PLAYER = 0;
	public const int BACCARAT_AREAIDX_BANKER = 1;
	public const int BACCARAT_AREAIDX_TIE = 2;
	public const int BACCARAT_AREAIDX_PLAYERPAIR = 3;
	public const int BACCARAT_AREAIDX_BANKERPAIR = 4;

	// Result of one area in a round.
	public const byte BACCARAT_AREARESULT_DRAW = 0;
	public const byte BACCARAT_AREARESULT_WIN = 1;
	public const byte BACCARAT_AREARESULT_LOSE = 2;

	// Rows of the coin share of a winning area: other players first, then self (as CoinFlyPos).
	public const int WIN_OTHERPLAYER = 0;
	public const int WIN_SELFPLAYER = 1;

	/// <summary>
	/// Values start at 0 with no explicit None, so default(eCARDSTAGE) is START_CARD_RECOVER;
	/// CARD_NULL is 2.
	/// </summary>
	public enum eCARDSTAGE
	{
		START_CARD_RECOVER,
		CARD_MOVE_RECOVER,
		CARD_NULL
	}

	public static string BetContaine = "Panel_Baccarat/BCTContainer/BetContainer";
	/// <summary>
	/// Fourteen message string ids at indexes 0 to 13, in the same form as Const_Bingo's Str_
	/// values; index 0 is empty, and any index past 13 throws IndexOutOfRangeException.
	/// </summary>
	public static string[] ErrMsg = new string[] 
	{ 
		"",
		"60077",
		"60078",
		"60081",
		"60086",
		"60087",
		"60082",
		"60088",
		"60089",
		"60084",
		"60090",
		"60085",
		"60091",
		"60092"
	};

	public static string[] POKER_BCT_BETAREANAME =
	{
		"",
		"PlayerArea",
		"BankerArea",
		"TieArea",
		"PlayerPairArea",
		"BankerPairArea"
	};

	/// <summary>
	/// Card id n sits in suit block (n - 1) / 13 with rank (n - 1) % 13 + 1, and its point is the
	/// rank capped at 10. For example, id 24 is the eleventh card of the H block, so its point is
	/// 10.
	/// </summary>
	public static byte[] POKER_BCT_POINT =
	{
		0,
		1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 10, 10, 10,	// S
		1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 10, 10, 10,	// H
		1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 10, 10, 10,	// F
		1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 10, 10, 10	// D
	};

	/// <summary>
	/// Indexed by the same card id as POKER_BCT_POINT, in the same S, H, F, D block order, so id 24
	/// gives H_11; index 0 is card_face.
	/// </summary>
	public static string[] POKER_BCT_Texture =
	{
		"card_face",
		"S_01", "S_02", "S_03", "S_04", "S_05", "S_06", "S_07", "S_08", "S_09", "S_10", 
		"S_11", "S_12", "S_13",
		"H_01", "H_02", "H_03", "H_04", "H_05", "H_06", "H_07", "H_08", "H_09", "H_10", 
		"H_11", "H_12", "H_13",
		"F_01", "F_02", "F_03", "F_04", "F_05", "F_06", "F_07", "F_08", "F_09", "F_10", 
		"F_11", "F_12", "F_13",
		"D_01", "D_02", "D_03", "D_04", "D_05", "D_06", "D_07", "D_08", "D_09", "D_10", 
		"D_11", "D_12", "D_13"
	};

	/// <summary>
	/// 53 offsets, one per card id, on a grid whose x steps by 0.11 over nine columns from -0.55 to
	/// 0.33 and whose y steps about 0.164 per row. The entries are not in row order: index 40 is
	/// (0.33, -0.329), the last cell of the third row, placed after the sixth-row entries.
	/// </summary>
	public static Vector2[] POKER_BCT_Animation_Offset =
	{
		new Vector2(0, 0),
		new Vector2(-0.55f, 0), new Vector2(-0.44f, 0), new Vector2(-0.33f, 0), 
		new Vector2(-0.22f, 0), new Vector2(-0.11f, 0), new Vector2(0, 0), 
		new Vector2(0.11f, 0), new Vector2(0.22f, 0), new Vector2(0.33f, 0), 
		new Vector2(-0.55f, -0.165f), new Vector2(-0.44f, -0.165f), new Vector2(-0.33f, -0.165f), 
		new Vector2(-0.22f, -0.165f), new Vector2(-0.11f, -0.165f), new Vector2(0, -0.165f), 
		new Vector2(0.11f, -0.165f), new Vector2(0.22f, -0.165f), new Vector2(0.33f, -0.165f),
		new Vector2(-0.55f, -0.329f), new Vector2(-0.44f, -0.329f), new Vector2(-0.33f, -0.329f), 
		new Vector2(-0.22f, -0.329f), new Vector2(-0.11f, -0.329f), new Vector2(0, -0.329f), 
		new Vector2(0.11f, -0.329f), new Vector2(0.22f, -0.329f),
		new Vector2(-0.22f, -0.656f), new Vector2(-0.11f, -0.656f), new Vector2(0, -0.656f), 
		new Vector2(0.11f, -0.656f), new Vector2(0.22f, -0.656f), new Vector2(0.33f, -0.656f),
		new Vector2(-0.55f, -0.819f), new Vector2(-0.44f, -0.819f), new Vector2(-0.33f, -0.819f), 
		new Vector2(-0.22f, -0.819f), new Vector2(-0.11f, -0.819f), new Vector2(0, -0.819f), 
		new Vector2(0.11f, -0.819f),
		new Vector2(0.33f, -0.329f),
		new Vector2(-0.55f, -0.493f), new Vector2(-0.44f, -0.493f), new Vector2(-0.33f, -0.493f), 
		new Vector2(-0.22f, -0.493f), new Vector2(-0.11f, -0.493f), new Vector2(0, -0.493f), 
		new Vector2(0.11f, -0.493f), new Vector2(0.22f, -0.493f), new Vector2(0.33f, -0.493f),
		new Vector2(-0.55f, -0.656f), new Vector2(-0.44f, -0.656f), new Vector2(-0.33f, -0.656f)
	};

	/// <summary>
	/// Outer index 0 holds a single zero vector, and outer indexes 1 to 5 hold eight vectors each
	/// whose entry 0 is also zero, so only [1..5][1..7] carry positions and [0][i] for i above 0
	/// throws.
	/// </summary>
	public static Vector3[][] POKER_BJ_CHIPMOVE_STARTPOS =
	{
		new Vector3[] { new Vector3(0, 0f, 0f) },
		new Vector3[] { new Vector3(0, 0f, 0f), new Vector3(40f, 85f, 0f), new Vector3(80f, 85f, 0f), new Vector3(60f, 55f, 0f), new Vector3(0f, 25f, 0f), new Vector3(-60f, 55f, 0f), new Vector3(-80f, 85f, 0f), new Vector3(-40f, 85f, 0f) },
		new Vector3[] { new Vector3(0, 0f, 0f), new Vector3(270f, -40f, 0f), new Vector3(310f, -40f, 0f), new Vector3(290f, -70f, 0f), new Vector3(230f, -100f, 0f), new Vector3(170f, -70f, 0f), new Vector3(150f, -40f, 0f), new Vector3(190f, -40f, 0f) },
		new Vector3[] { new Vector3(0, 0f, 0f), new Vector3(-190f, -40f, 0f), new Vector3(-150f, -40f, 0f), new Vector3(-170f, -70f, 0f), new Vector3(-230f, -100f, 0f), new Vector3(-290f, -70f, 0f), new Vector3(-310f, -40f, 0f), new Vector3(-270f, -40f, 0f) },
		new Vector3[] { new Vector3(0, 0f, 0f), new Vector3(85f, -40f, 0f), new Vector3(90f, -70f, 0f), new Vector3(100f, -100f, 0f), new Vector3(60f, -125f, 0f), new Vector3(20f, -100f, 0f), new Vector3(30f, -70f, 0f), new Vector3(35f, -40f, 0f) },
		new Vector3[] { new Vector3(0, 0f, 0f), new Vector3(-35f, -40f, 0f), new Vector3(-30f, -70f, 0f), new Vector3(-20f, -100f, 0f), new Vector3(-60f, -125f, 0f), new Vector3(-100f, -100f, 0f), new Vector3(-90f, -70f, 0f), new Vector3(-85f, -40f, 0f) },
	};

	/// <summary>
	/// Eight points around the origin; entries k and 8 - k mirror each other in x (1 is (310, 205),
	/// 7 is (-310, 205)), while 0 and 4 lie on the y axis.
	/// </summary>
	public static Vector3[] POKER_BJ_CHIPMOVE_MOVEPOS =
	{
		new Vector3(0f, 250f, 0f),
		new Vector3(310f, 205f, 0f),
		new Vector3(400f, 30f, 0f),
		new Vector3(400f, -150f, 0f),
		new Vector3(0f, -250f, 0f),
		new Vector3(-400f, -150f, 0f),
		new Vector3(-400f, 30f, 0f),
		new Vector3(-310f, 205f, 0f)
	};

	public static Vector3[] POKER_BCT_DEALSTARTPOS =
	{
		new Vector3(320f, 220f, 0f), new Vector3(100f, 240f, 0f)
	};

	public static Vector3[] POKER_BCT_CARDRECOVERPOS =
	{
		new Vector3(-415f, 110f, 0f), new Vector3(15f, 110f, 0f)
	};

	//玩家注額轉成竹家注額的Pos
	public static Vector3[] AreaCoinToBankerPos = new Vector3[]
	{
		new Vector3(300f, 200f, 0),
		new Vector3(-330f, 200f, 0),
		new Vector3(-16f, 383f, 0),
		new Vector3(300f, 383f, 0),
		new Vector3(-330f, 383f, 0),
	};

	//盤面上其餘玩家的籌碼位置陣列
	public static Vector3[] OtherPlayerCoinInitPos = new Vector3[]
	{
		new Vector3(-370f, -308f, 0),
		new Vector3(-1000f, -308f, 0),
		new Vector3(-686f, -125f, 0),
		new Vector3(-370f, -125f, 0),
		new Vector3(-1000f, -125f, 0),
	};

	//盤面上自己本身或是小額玩家顯示位置陣列
	public static Vector3[] SelfCoinInitPos = new Vector3[]
	{
		new Vector3(-280f, -410, 0),
		new Vector3(-910f, -325f, 0),
		new Vector3(-596f, -227, 0),
		new Vector3(-280f, -227f, 0),
		new Vector3(-910f, -227f, 0),
	};

	/// <summary>
	/// Rows 0 and 1 repeat OtherPlayerCoinInitPos and SelfCoinInitPos value for value, but as
	/// separate arrays, so a change to one copy is not seen in the other. Each row has five
	/// entries, one per area index 0 to 4. The self position is 90 to the right in every area and
	/// 102 lower, except area 1, which is 17 lower.
	/// </summary>
	public static Vector3[][] CoinFlyPos = new Vector3[][]
	{
		new Vector3[]
		{
			new Vector3(-370f, -308f, 0),
			new Vector3(-1000f, -308f, 0),
			new Vector3(-686f, -125f, 0),
			new Vector3(-370f, -125f, 0),
			new Vector3(-1000f, -125f, 0),
		},
		new Vector3[]
		{
			new Vector3(-280f, -410f, 0),
			new Vector3(-910f, -325f, 0),
			new Vector3(-596f, -227f, 0),
			new Vector3(-280f, -227f, 0),
			new Vector3(-910f, -227f, 0),
		}
	};
}
