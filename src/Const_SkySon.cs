using UnityEngine;

/// <summary>
/// Constants and lookup tables of the sky son slot, laid out like Const_Flower: reels, lines and
/// positions count from 1, entry 0 is kept empty.
/// </summary>
public static class Const_SkySon
{
    public static int MAX_BAR = 3;
    /// <summary>
    /// Each reel row of SKYSONBARLIST holds MAX_BARPIC + 1 entries, 0 being empty.
    /// </summary>
    public static int MAX_BARPIC = 21;
    public static float SEC_FLICKER = 0.1f;                 // 閃爍
    public static int MAX_CLEAR = 10;
    public static int MAX_BET = 3;

    // 連線表
    public static int[,] SKYSONLINE = new int[6, 4]
    {
      { 0 , 0 , 0 , 0 },
      { 0 , 1 , 4 , 7 } ,
      { 0 , 2 , 5 , 8 } ,
      { 0 , 3 , 6 , 9 } ,
      { 0 , 1 , 5 , 9 } ,
      { 0 , 3 , 5 , 7 } ,
    };

    // 轉輪材質名稱: bright ("h") and dark ("b") copies of the eight pictures
    public static string[] SKYSONBARMAT = { "",
      "SkySon_p_01h", "SkySon_p_02h", "SkySon_p_03h", "SkySon_p_04h", "SkySon_p_05h", "SkySon_p_06h", "SkySon_p_07h", "SkySon_p_08h",
      "SkySon_p_01b", "SkySon_p_02b", "SkySon_p_03b", "SkySon_p_04b", "SkySon_p_05b", "SkySon_p_06b", "SkySon_p_07b", "SkySon_p_08b" };

    /// <summary>
    /// Positions of reel 2 that show a cherry, picked from at random for a cherry stop.
    /// </summary>
    public static int[] BarIIRandomIndex = { 8, 16, 20 };

    /// <summary>
    /// Reel angles (by reel 1 to 3, 0 unused) for the two prizes that are not read from the middle
    /// row: CONFIRMYI stops every reel on its first position, CONFIRMCHERRY on a cherry.
    /// </summary>
    public static Vector3[] ConfirmYiPos = { Vector3.zero, new Vector3(270f, 0f, 0f), new Vector3(270f, 0f, 0f), new Vector3(270f, 0f, 0f) };
    public static Vector3[] ConfirmCherryPos = { Vector3.zero, new Vector3(30.0002f, 0f, 0f), new Vector3(30.0002f, 0f, 0f), new Vector3(30.0002f, 0f, 0f) };

    /// <summary>
    /// The stop orders shown under the reels: each row gives reels 1 to 3 their place 1 to 3.
    /// </summary>
    public static int[][] RandomCombination = new int[][]
    {
        new int[] { 1, 2, 3 },
        new int[] { 1, 3, 2 },
        new int[] { 2, 1, 3 },
        new int[] { 2, 3, 1 },
        new int[] { 3, 1, 2 },
        new int[] { 3, 2, 1 },
    };

    /// <summary>
    /// LED animations by the startup kind the server sends (1 to 16); kind 0 hides the LED.
    /// </summary>
    public static string[] LedShineAniName = { "",
      "TG_LED_A01", "TG_LED_A02", "TG_LED_A03", "TG_LED_A04", "TG_LED_A05", "TG_LED_A06", "TG_LED_A07", "TG_LED_A08",
      "TG_LED_A09", "TG_LED_A10", "TG_LED_A11", "TG_LED_A12", "TG_LED_A13", "TG_LED_A14", "TG_LED_A15", "TG_LED_A16" };

    /// <summary>
    /// Three reels of 21 positions; row 0 and position 0 are empty so reel and position numbers
    /// index directly.
    /// </summary>
    public static rSkySonAngle[,] SKYSONBARLIST = new rSkySonAngle[4, 22]
    {
        {// 0: not a bar
            new rSkySonAngle(0, "", eSkySonPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSkySonAngle(1, "", eSkySonPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSkySonAngle(2, "", eSkySonPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSkySonAngle(3, "", eSkySonPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSkySonAngle(4, "", eSkySonPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSkySonAngle(5, "", eSkySonPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSkySonAngle(6, "", eSkySonPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSkySonAngle(7, "", eSkySonPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSkySonAngle(8, "", eSkySonPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSkySonAngle(9, "", eSkySonPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSkySonAngle(10, "", eSkySonPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSkySonAngle(11, "", eSkySonPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSkySonAngle(12, "", eSkySonPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSkySonAngle(13, "", eSkySonPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSkySonAngle(14, "", eSkySonPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSkySonAngle(15, "", eSkySonPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSkySonAngle(16, "", eSkySonPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSkySonAngle(17, "", eSkySonPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSkySonAngle(18, "", eSkySonPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSkySonAngle(19, "", eSkySonPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSkySonAngle(20, "", eSkySonPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSkySonAngle(21, "", eSkySonPic.NONE, new Vector3(0f, 0f, 0f))
        },
        {// Bar 1
            new rSkySonAngle(0, "", eSkySonPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSkySonAngle(1, "SkySon_p_03", eSkySonPic.REPLAY, new Vector3(270f, 0f, 0f)),
            new rSkySonAngle(2, "SkySon_p_02", eSkySonPic.SKYSON, new Vector3(287.1429f, 0f, 0f)),
            new rSkySonAngle(3, "SkySon_p_04", eSkySonPic.TIGER, new Vector3(304.2858f, 0f, 0f)),
            new rSkySonAngle(4, "SkySon_p_08", eSkySonPic.DRAGON, new Vector3(321.4287f, 0f, 0f)),
            new rSkySonAngle(5, "SkySon_p_03", eSkySonPic.REPLAY, new Vector3(338.5716f, 0f, 0f)),
            new rSkySonAngle(6, "SkySon_p_05", eSkySonPic.BELL, new Vector3(355.7145f, 0f, 0f)),
            new rSkySonAngle(7, "SkySon_p_01", eSkySonPic.WATERMELON, new Vector3(12.8573f, 0f, 0f)),
            new rSkySonAngle(8, "SkySon_p_06", eSkySonPic.CHERRY, new Vector3(30.0002f, 0f, 0f)),
            new rSkySonAngle(9, "SkySon_p_01", eSkySonPic.WATERMELON, new Vector3(47.1431f, 0f, 0f)),
            new rSkySonAngle(10, "SkySon_p_03", eSkySonPic.REPLAY, new Vector3(64.2851f, 0f, 0f)),
            new rSkySonAngle(11, "SkySon_p_05", eSkySonPic.BELL, new Vector3(81.4281f, 0f, 0f)),
            new rSkySonAngle(12, "SkySon_p_01", eSkySonPic.WATERMELON, new Vector3(81.4281f, 180f, 180f)),
            new rSkySonAngle(13, "SkySon_p_03", eSkySonPic.REPLAY, new Vector3(64.2851f, 180f, 180f)),
            new rSkySonAngle(14, "SkySon_p_07", eSkySonPic.RED7, new Vector3(47.1431f, 180f, 180f)),
            new rSkySonAngle(15, "SkySon_p_05", eSkySonPic.BELL, new Vector3(30.0002f, 180f, 180f)),
            new rSkySonAngle(16, "SkySon_p_01", eSkySonPic.WATERMELON, new Vector3(12.8573f, 180f, 180f)),
            new rSkySonAngle(17, "SkySon_p_03", eSkySonPic.REPLAY, new Vector3(355.7145f, 180f, 180f)),
            new rSkySonAngle(18, "SkySon_p_06", eSkySonPic.CHERRY, new Vector3(338.5716f, 180f, 180f)),
            new rSkySonAngle(19, "SkySon_p_03", eSkySonPic.REPLAY, new Vector3(321.4287f, 180f, 180f)),
            new rSkySonAngle(20, "SkySon_p_05", eSkySonPic.BELL, new Vector3(304.2858f, 180f, 180f)),
            new rSkySonAngle(21, "SkySon_p_01", eSkySonPic.WATERMELON, new Vector3(287.1429f, 180f, 180f))
        },
        {// Bar 2
            new rSkySonAngle(0, "", eSkySonPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSkySonAngle(1, "SkySon_p_05", eSkySonPic.BELL, new Vector3(270f, 0f, 0f)),
            new rSkySonAngle(2, "SkySon_p_02", eSkySonPic.SKYSON, new Vector3(287.1429f, 0f, 0f)),
            new rSkySonAngle(3, "SkySon_p_04", eSkySonPic.TIGER, new Vector3(304.2858f, 0f, 0f)),
            new rSkySonAngle(4, "SkySon_p_08", eSkySonPic.DRAGON, new Vector3(321.4287f, 0f, 0f)),
            new rSkySonAngle(5, "SkySon_p_03", eSkySonPic.REPLAY, new Vector3(338.5716f, 0f, 0f)),
            new rSkySonAngle(6, "SkySon_p_05", eSkySonPic.BELL, new Vector3(355.7145f, 0f, 0f)),
            new rSkySonAngle(7, "SkySon_p_01", eSkySonPic.WATERMELON, new Vector3(12.8573f, 0f, 0f)),
            new rSkySonAngle(8, "SkySon_p_06", eSkySonPic.CHERRY, new Vector3(30.0002f, 0f, 0f)),
            new rSkySonAngle(9, "SkySon_p_07", eSkySonPic.RED7, new Vector3(47.1431f, 0f, 0f)),
            new rSkySonAngle(10, "SkySon_p_05", eSkySonPic.BELL, new Vector3(64.2851f, 0f, 0f)),
            new rSkySonAngle(11, "SkySon_p_02", eSkySonPic.SKYSON, new Vector3(81.4281f, 0f, 0f)),
            new rSkySonAngle(12, "SkySon_p_04", eSkySonPic.TIGER, new Vector3(81.4281f, 180f, 180f)),
            new rSkySonAngle(13, "SkySon_p_08", eSkySonPic.DRAGON, new Vector3(64.2851f, 180f, 180f)),
            new rSkySonAngle(14, "SkySon_p_03", eSkySonPic.REPLAY, new Vector3(47.1431f, 180f, 180f)),
            new rSkySonAngle(15, "SkySon_p_05", eSkySonPic.BELL, new Vector3(30.0002f, 180f, 180f)),
            new rSkySonAngle(16, "SkySon_p_06", eSkySonPic.CHERRY, new Vector3(12.8573f, 180f, 180f)),
            new rSkySonAngle(17, "SkySon_p_03", eSkySonPic.REPLAY, new Vector3(355.7145f, 180f, 180f)),
            new rSkySonAngle(18, "SkySon_p_05", eSkySonPic.BELL, new Vector3(338.5716f, 180f, 180f)),
            new rSkySonAngle(19, "SkySon_p_01", eSkySonPic.WATERMELON, new Vector3(321.4287f, 180f, 180f)),
            new rSkySonAngle(20, "SkySon_p_06", eSkySonPic.CHERRY, new Vector3(304.2858f, 180f, 180f)),
            new rSkySonAngle(21, "SkySon_p_03", eSkySonPic.REPLAY, new Vector3(287.1429f, 180f, 180f))
        },
        {// Bar 3
            new rSkySonAngle(0, "", eSkySonPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSkySonAngle(1, "SkySon_p_03", eSkySonPic.REPLAY, new Vector3(270f, 0f, 0f)),
            new rSkySonAngle(2, "SkySon_p_02", eSkySonPic.SKYSON, new Vector3(287.1429f, 0f, 0f)),
            new rSkySonAngle(3, "SkySon_p_04", eSkySonPic.TIGER, new Vector3(304.2858f, 0f, 0f)),
            new rSkySonAngle(4, "SkySon_p_08", eSkySonPic.DRAGON, new Vector3(321.4287f, 0f, 0f)),
            new rSkySonAngle(5, "SkySon_p_07", eSkySonPic.RED7, new Vector3(338.5716f, 0f, 0f)),
            new rSkySonAngle(6, "SkySon_p_03", eSkySonPic.REPLAY, new Vector3(355.7145f, 0f, 0f)),
            new rSkySonAngle(7, "SkySon_p_01", eSkySonPic.WATERMELON, new Vector3(12.8573f, 0f, 0f)),
            new rSkySonAngle(8, "SkySon_p_06", eSkySonPic.CHERRY, new Vector3(30.0002f, 0f, 0f)),
            new rSkySonAngle(9, "SkySon_p_05", eSkySonPic.BELL, new Vector3(47.1431f, 0f, 0f)),
            new rSkySonAngle(10, "SkySon_p_03", eSkySonPic.REPLAY, new Vector3(64.2851f, 0f, 0f)),
            new rSkySonAngle(11, "SkySon_p_01", eSkySonPic.WATERMELON, new Vector3(81.4281f, 0f, 0f)),
            new rSkySonAngle(12, "SkySon_p_06", eSkySonPic.CHERRY, new Vector3(81.4281f, 180f, 180f)),
            new rSkySonAngle(13, "SkySon_p_05", eSkySonPic.BELL, new Vector3(64.2851f, 180f, 180f)),
            new rSkySonAngle(14, "SkySon_p_03", eSkySonPic.REPLAY, new Vector3(47.1431f, 180f, 180f)),
            new rSkySonAngle(15, "SkySon_p_01", eSkySonPic.WATERMELON, new Vector3(30.0002f, 180f, 180f)),
            new rSkySonAngle(16, "SkySon_p_06", eSkySonPic.CHERRY, new Vector3(12.8573f, 180f, 180f)),
            new rSkySonAngle(17, "SkySon_p_05", eSkySonPic.BELL, new Vector3(355.7145f, 180f, 180f)),
            new rSkySonAngle(18, "SkySon_p_03", eSkySonPic.REPLAY, new Vector3(338.5716f, 180f, 180f)),
            new rSkySonAngle(19, "SkySon_p_01", eSkySonPic.WATERMELON, new Vector3(321.4287f, 180f, 180f)),
            new rSkySonAngle(20, "SkySon_p_06", eSkySonPic.CHERRY, new Vector3(304.2858f, 180f, 180f)),
            new rSkySonAngle(21, "SkySon_p_05", eSkySonPic.BELL, new Vector3(287.1429f, 180f, 180f))
        }
    };
}
