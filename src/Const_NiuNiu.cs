using UnityEngine;

/// <summary>
/// Constants of the niu niu table: round stages, hand kinds, error texts, card textures and
/// weights, and the positions of cards and chips. Direction 0 is the banker, 1 to 5 the seats.
/// </summary>
public static class Const_NiuNiu
{
    /// <summary>
    /// Stages of a round in the order they run.
    /// </summary>
    public enum ENiuStage
    {
        ENNStage_None = 0,
        ENNStage_ReadyGame,
        ENNStage_BeginWager,
        ENNStage_DealCard,
        ENNStage_DouBleBet,
        ENNStage_OpenCard,
        ENNStage_WinLost,
        ENNStage_Total,
        ENNStage_End
    }

    /// <summary>
    /// Hand kinds from the lowest: no niu, niu 1 to 6, niu 7 to 9, niu niu, five small cards.
    /// </summary>
    public enum ENiuCardType
    {
        ENNCompareKind_None = 0,
        ENNCompareKind_Nothing,
        ENNCompareKind_Small,
        ENNCompareKind_Big,
        ENNCompareKind_NN,
        ENNCompareKind_Five
    }

    /// <summary>
    /// Seat direction of the local player.
    /// </summary>
    public static byte FIX_PlayerDir = 3;

    // Bet buttons and the double dialog; the language suffix is appended.
    public static string BetContainer = "Panel_NiuNiu/InfoContainer/BetContainer";
    public static string DoubleMsgBox = "Panel_NiuNiu/InfoContainer/DoubleMsgBox";

    /// <summary>
    /// Error texts of the replies by result code; the niu niu server uses the table games' codes.
    /// </summary>
    public static string[] ErrMsg3 = Const_BlackJack.ErrMsg;
    public static string[] ErrMsg4 = Const_BlackJack.ErrMsg;
    public static string[] ErrMsg5 = Const_BlackJack.ErrMsg;
    public static string[] ErrMsg6 = Const_BlackJack.ErrMsg;
    public static string[] ErrMsg7 = Const_BlackJack.ErrMsg;
    public static string[] ErrMsg8 = Const_BlackJack.ErrMsg;

    /// <summary>
    /// Card texture names: the back, then spades, hearts, clubs and diamonds from 1 to 13.
    /// </summary>
    public static string[] POKER_Texture = { "card_face", "S_01", "S_02", "S_03", "S_04", "S_05", "S_06", "S_07", "S_08", "S_09", "S_10", "S_11", "S_12", "S_13", "H_01", "H_02", "H_03", "H_04", "H_05", "H_06", "H_07", "H_08", "H_09", "H_10", "H_11", "H_12", "H_13", "F_01", "F_02", "F_03", "F_04", "F_05", "F_06", "F_07", "F_08", "F_09", "F_10", "F_11", "F_12", "F_13", "D_01", "D_02", "D_03", "D_04", "D_05", "D_06", "D_07", "D_08", "D_09", "D_10", "D_11", "D_12", "D_13" };

    /// <summary>
    /// Weight of each card value for finding the highest card: rank first, then spade, heart,
    /// club, diamond.
    /// </summary>
    public static byte[] POKER_WEIGHT = { 0, 4, 8, 12, 16, 20, 24, 28, 32, 36, 40, 44, 48, 52, 3, 7, 11, 15, 19, 23, 27, 31, 35, 39, 43, 47, 51, 2, 6, 10, 14, 18, 22, 26, 30, 34, 38, 42, 46, 50, 1, 5, 9, 13, 17, 21, 25, 29, 33, 37, 41, 45, 49 };

    public static Vector2 POKER_ORISIZE = new Vector2(60f, 84f);
    public static Vector2 POKER_BIGSIZE = new Vector2(90f, 126f);
    public static float POKER_Scale = 0.8f;

    // Card places by direction
    public static Vector3[] POKER_CARDMOVEPOS = {
        new Vector3(0f, 180f, 0f),
        new Vector3(-420f, -40f, 0f),
        new Vector3(-210f, -170f, 0f),
        new Vector3(0f, -230f, 0f),
        new Vector3(210f, -170f, 0f),
        new Vector3(420f, -40f, 0f)
    };
    public static Vector3[] POKER_DEALSTARTPOS = {
        new Vector3(0f, 330f, 0f),
        new Vector3(0f, 330f, 0f),
        new Vector3(0f, 330f, 0f),
        new Vector3(0f, 330f, 0f),
        new Vector3(0f, 330f, 0f),
        new Vector3(0f, 330f, 0f)
    };
    public static Vector3 POKER_DEALCARDPOS = new Vector3(0f, 0f, 0f);
    public static Vector3 POKER_BACKCARDPOS = new Vector3(0f, 0f, 0f);
    /// <summary>
    /// Offsets of the five cards of a hand from its place.
    /// </summary>
    public static Vector3[] POKER_FIVECARDSPOS = {
        new Vector3(-60f, 0f, 0f),
        new Vector3(-30f, 0f, 0f),
        new Vector3(0f, 0f, 0f),
        new Vector3(30f, 0f, 0f),
        new Vector3(60f, 0f, 0f)
    };

    // Chip flights by direction
    public static Vector3[] POKER_CHIPMOVE_STARTPOS = {
        new Vector3(0f, 0f, 0f),
        new Vector3(-420f, 40f, 0f),
        new Vector3(-210f, -80f, 0f),
        new Vector3(0f, -140f, 0f),
        new Vector3(210f, -80f, 0f),
        new Vector3(420f, 40f, 0f)
    };
    public static Vector3[] POKER_CHIPMOVE_PLAYERPOS = {
        new Vector3(0f, 0f, 0f),
        new Vector3(-520f, -40f, 0f),
        new Vector3(-310f, -250f, 0f),
        new Vector3(0f, -300f, 0f),
        new Vector3(310f, -250f, 0f),
        new Vector3(520f, -40f, 0f)
    };
    public static Vector3[] POKER__CHIPMOVE_BANKPOS = {
        new Vector3(0f, 300f, 0f),
        new Vector3(0f, 300f, 0f),
        new Vector3(0f, 300f, 0f),
        new Vector3(0f, 300f, 0f),
        new Vector3(0f, 300f, 0f),
        new Vector3(0f, 300f, 0f)
    };
}
