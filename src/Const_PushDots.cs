/// <summary>
/// Constants of the push dots table: the round stages, the result kinds, error texts and the
/// tile sprites.
/// </summary>
public static class Const_PushDots
{
    /// <summary>
    /// Stages of a round in the order they run.
    /// </summary>
    public enum Stage
    {
        None = 0,
        BetTime,
        PushCards,
        OpenCard1,
        OpenCard2,
        Billing
    }

    /// <summary>
    /// Result kinds of a hand, one-based (OPushDots_Player.GetResult): a pair, a sum of 10, a
    /// single 10, a pair of tens (sum 20), a pair of white boards (sum 22), anything else.
    /// </summary>
    public const int Result_Effect01 = 1;
    public const int Result_Effect02 = 2;
    public const int Result_Effect03 = 3;
    public const int Result_Effect04 = 4;
    public const int Result_Effect05 = 5;
    public const int Result_Effect06 = 6;

    /// <summary>
    /// Error texts by the server's error code; the push dots server uses the table games' codes.
    /// </summary>
    public static string[] ErrMsg = Const_BlackJack.ErrMsg;

    /// <summary>
    /// Tile sprites by point: 1 to 9 dots, 10 and 11 the boards, 12 the back.
    /// </summary>
    public static string[] mCardName = { "", "Mahjong_01", "Mahjong_02", "Mahjong_03", "Mahjong_04", "Mahjong_05",
                                         "Mahjong_06", "Mahjong_07", "Mahjong_08", "Mahjong_09", "Mahjong_10",
                                         "Mahjong_11", "Mahjong_Back" };
}
