using UnityEngine;

/// <summary>
/// Constants and lookup tables of the island slot, laid out like Const_Joker: reels, lines and
/// positions count from 1, entry 0 is kept empty.
/// </summary>
public static class Const_Island
{
    public static int MAX_BAR = 3;      // Bar總數
    /// <summary>
    /// Each reel row of ISLANDBARLIST holds MAX_BARPIC + 1 entries, 0 being empty.
    /// </summary>
    public static int MAX_BARPIC = 21;  // Bar上面表格線數
    public static float SEC_FLICKER = 0.1f; // 機率閃爍
    public static int MAX_CLEAR = 10;   // 最大清數
    public static int MAX_BET = 3;      // 最大下注分數

    public static string PATH_UI = "Panel_IslandSlot/UI"; // UI Parent 位置

    // 連線表
    public static int[,] ISLANDLINE = new int[,] { { 0, 0, 0, 0 }, { 0, 1, 4, 7 }, { 0, 2, 5, 8 }, { 0, 3, 6, 9 }, { 0, 1, 5, 9 }, { 0, 3, 5, 7 } };

    // 轉輪材質名稱: bright ("h") and dark ("b") copies of the seven pictures
    public static string[] ISLANDBARMAT = { "", "Island_p_01h", "Island_p_02h", "Island_p_03h", "Island_p_04h", "Island_p_05h", "Island_p_06h", "Island_p_07h", "Island_p_01b", "Island_p_02b", "Island_p_03b", "Island_p_04b", "Island_p_05b", "Island_p_06b", "Island_p_07b" };

    // Positions a reel may stop on during a bonus, per reel
    public static int[] ISLANDJCAINBARI = { 2, 5, 8, 12, 15, 19 };
    public static int[] ISLANDJCAINBARII = { 5, 10, 14, 18, 21 };
    public static int[] ISLANDJCAINBARIII = { 4, 8, 12, 16, 21 };

    /// <summary>
    /// Prize break animations on the N07 flash, by index 1 to 7 (0 is no prize).
    /// </summary>
    public static string[] PrizeAnimation = { "", "UII_N07_A1", "UII_N07_A2", "UII_N07_A3", "UII_N07_A4", "UII_N07_A5", "UII_N07_A6", "UII_N07_A7" };

    /// <summary>
    /// Three reels of 21 positions; row 0 and position 0 are empty so reel and position numbers
    /// index directly.
    /// </summary>
    public static rIslandAngle[,] ISLANDBARLIST = new rIslandAngle[4, 22]
    {
        {// 0: not a bar
            new rIslandAngle(0, "", eIslandPic.NONE, new Vector3(0f, 0f, 0f)),
            new rIslandAngle(1, "", eIslandPic.NONE, new Vector3(0f, 0f, 0f)),
            new rIslandAngle(2, "", eIslandPic.NONE, new Vector3(0f, 0f, 0f)),
            new rIslandAngle(3, "", eIslandPic.NONE, new Vector3(0f, 0f, 0f)),
            new rIslandAngle(4, "", eIslandPic.NONE, new Vector3(0f, 0f, 0f)),
            new rIslandAngle(5, "", eIslandPic.NONE, new Vector3(0f, 0f, 0f)),
            new rIslandAngle(6, "", eIslandPic.NONE, new Vector3(0f, 0f, 0f)),
            new rIslandAngle(7, "", eIslandPic.NONE, new Vector3(0f, 0f, 0f)),
            new rIslandAngle(8, "", eIslandPic.NONE, new Vector3(0f, 0f, 0f)),
            new rIslandAngle(9, "", eIslandPic.NONE, new Vector3(0f, 0f, 0f)),
            new rIslandAngle(10, "", eIslandPic.NONE, new Vector3(0f, 0f, 0f)),
            new rIslandAngle(11, "", eIslandPic.NONE, new Vector3(0f, 0f, 0f)),
            new rIslandAngle(12, "", eIslandPic.NONE, new Vector3(0f, 0f, 0f)),
            new rIslandAngle(13, "", eIslandPic.NONE, new Vector3(0f, 0f, 0f)),
            new rIslandAngle(14, "", eIslandPic.NONE, new Vector3(0f, 0f, 0f)),
            new rIslandAngle(15, "", eIslandPic.NONE, new Vector3(0f, 0f, 0f)),
            new rIslandAngle(16, "", eIslandPic.NONE, new Vector3(0f, 0f, 0f)),
            new rIslandAngle(17, "", eIslandPic.NONE, new Vector3(0f, 0f, 0f)),
            new rIslandAngle(18, "", eIslandPic.NONE, new Vector3(0f, 0f, 0f)),
            new rIslandAngle(19, "", eIslandPic.NONE, new Vector3(0f, 0f, 0f)),
            new rIslandAngle(20, "", eIslandPic.NONE, new Vector3(0f, 0f, 0f)),
            new rIslandAngle(21, "", eIslandPic.NONE, new Vector3(0f, 0f, 0f))
        },
        {// Bar 1
            new rIslandAngle(0, "", eIslandPic.NONE, new Vector3(0f, 0f, 0f)),
            new rIslandAngle(1, "Island_p_03", eIslandPic.LION, new Vector3(270f, 0f, 0f)),
            new rIslandAngle(2, "Island_p_05", eIslandPic.MELON, new Vector3(287.1429f, 0f, 0f)),
            new rIslandAngle(3, "Island_p_04", eIslandPic.REPLAY, new Vector3(304.2858f, 0f, 0f)),
            new rIslandAngle(4, "Island_p_05", eIslandPic.MELON, new Vector3(321.4287f, 0f, 0f)),
            new rIslandAngle(5, "Island_p_06", eIslandPic.BELL, new Vector3(338.5716f, 0f, 0f)),
            new rIslandAngle(6, "Island_p_02", eIslandPic.RED7, new Vector3(355.7145f, 0f, 0f)),
            new rIslandAngle(7, "Island_p_04", eIslandPic.REPLAY, new Vector3(12.8573f, 0f, 0f)),
            new rIslandAngle(8, "Island_p_05", eIslandPic.MELON, new Vector3(30.0002f, 0f, 0f)),
            new rIslandAngle(9, "Island_p_04", eIslandPic.REPLAY, new Vector3(47.1431f, 0f, 0f)),
            new rIslandAngle(10, "Island_p_05", eIslandPic.MELON, new Vector3(64.2851f, 0f, 0f)),
            new rIslandAngle(11, "Island_p_03", eIslandPic.LION, new Vector3(81.4281f, 0f, 0f)),
            new rIslandAngle(12, "Island_p_07", eIslandPic.CHERRY, new Vector3(81.4281f, 180f, 180f)),
            new rIslandAngle(13, "Island_p_05", eIslandPic.MELON, new Vector3(64.2851f, 180f, 180f)),
            new rIslandAngle(14, "Island_p_04", eIslandPic.REPLAY, new Vector3(47.1431f, 180f, 180f)),
            new rIslandAngle(15, "Island_p_05", eIslandPic.MELON, new Vector3(30.0002f, 180f, 180f)),
            new rIslandAngle(16, "Island_p_02", eIslandPic.RED7, new Vector3(12.8573f, 180f, 180f)),
            new rIslandAngle(17, "Island_p_01", eIslandPic.ISLAND, new Vector3(355.7145f, 180f, 180f)),
            new rIslandAngle(18, "Island_p_05", eIslandPic.MELON, new Vector3(338.5716f, 180f, 180f)),
            new rIslandAngle(19, "Island_p_04", eIslandPic.REPLAY, new Vector3(321.4287f, 180f, 180f)),
            new rIslandAngle(20, "Island_p_05", eIslandPic.MELON, new Vector3(304.2858f, 180f, 180f)),
            new rIslandAngle(21, "Island_p_07", eIslandPic.CHERRY, new Vector3(287.1429f, 180f, 180f))
        },
        {// Bar 2
            new rIslandAngle(0, "", eIslandPic.NONE, new Vector3(0f, 0f, 0f)),
            new rIslandAngle(1, "Island_p_04", eIslandPic.REPLAY, new Vector3(270f, 0f, 0f)),
            new rIslandAngle(2, "Island_p_06", eIslandPic.BELL, new Vector3(287.1429f, 0f, 0f)),
            new rIslandAngle(3, "Island_p_05", eIslandPic.MELON, new Vector3(304.2858f, 0f, 0f)),
            new rIslandAngle(4, "Island_p_07", eIslandPic.CHERRY, new Vector3(321.4287f, 0f, 0f)),
            new rIslandAngle(5, "Island_p_04", eIslandPic.REPLAY, new Vector3(338.5716f, 0f, 0f)),
            new rIslandAngle(6, "Island_p_02", eIslandPic.RED7, new Vector3(355.7145f, 0f, 0f)),
            new rIslandAngle(7, "Island_p_05", eIslandPic.MELON, new Vector3(12.8573f, 0f, 0f)),
            new rIslandAngle(8, "Island_p_07", eIslandPic.CHERRY, new Vector3(30.0002f, 0f, 0f)),
            new rIslandAngle(9, "Island_p_04", eIslandPic.REPLAY, new Vector3(47.1431f, 0f, 0f)),
            new rIslandAngle(10, "Island_p_06", eIslandPic.BELL, new Vector3(64.2851f, 0f, 0f)),
            new rIslandAngle(11, "Island_p_05", eIslandPic.MELON, new Vector3(81.4281f, 0f, 0f)),
            new rIslandAngle(12, "Island_p_07", eIslandPic.CHERRY, new Vector3(81.4281f, 180f, 180f)),
            new rIslandAngle(13, "Island_p_04", eIslandPic.REPLAY, new Vector3(64.2851f, 180f, 180f)),
            new rIslandAngle(14, "Island_p_03", eIslandPic.LION, new Vector3(47.1431f, 180f, 180f)),
            new rIslandAngle(15, "Island_p_05", eIslandPic.MELON, new Vector3(30.0002f, 180f, 180f)),
            new rIslandAngle(16, "Island_p_07", eIslandPic.CHERRY, new Vector3(12.8573f, 180f, 180f)),
            new rIslandAngle(17, "Island_p_01", eIslandPic.ISLAND, new Vector3(355.7145f, 180f, 180f)),
            new rIslandAngle(18, "Island_p_04", eIslandPic.REPLAY, new Vector3(338.5716f, 180f, 180f)),
            new rIslandAngle(19, "Island_p_02", eIslandPic.RED7, new Vector3(321.4287f, 180f, 180f)),
            new rIslandAngle(20, "Island_p_05", eIslandPic.MELON, new Vector3(304.2858f, 180f, 180f)),
            new rIslandAngle(21, "Island_p_07", eIslandPic.CHERRY, new Vector3(287.1429f, 180f, 180f))
        },
        {// Bar 3
            new rIslandAngle(0, "", eIslandPic.NONE, new Vector3(0f, 0f, 0f)),
            new rIslandAngle(1, "Island_p_05", eIslandPic.MELON, new Vector3(270f, 0f, 0f)),
            new rIslandAngle(2, "Island_p_01", eIslandPic.ISLAND, new Vector3(287.1429f, 0f, 0f)),
            new rIslandAngle(3, "Island_p_06", eIslandPic.BELL, new Vector3(304.2858f, 0f, 0f)),
            new rIslandAngle(4, "Island_p_04", eIslandPic.REPLAY, new Vector3(321.4287f, 0f, 0f)),
            new rIslandAngle(5, "Island_p_05", eIslandPic.MELON, new Vector3(338.5716f, 0f, 0f)),
            new rIslandAngle(6, "Island_p_02", eIslandPic.RED7, new Vector3(355.7145f, 0f, 0f)),
            new rIslandAngle(7, "Island_p_03", eIslandPic.LION, new Vector3(12.8573f, 0f, 0f)),
            new rIslandAngle(8, "Island_p_06", eIslandPic.BELL, new Vector3(30.0002f, 0f, 0f)),
            new rIslandAngle(9, "Island_p_04", eIslandPic.REPLAY, new Vector3(47.1431f, 0f, 0f)),
            new rIslandAngle(10, "Island_p_05", eIslandPic.MELON, new Vector3(64.2851f, 0f, 0f)),
            new rIslandAngle(11, "Island_p_01", eIslandPic.ISLAND, new Vector3(81.4281f, 0f, 0f)),
            new rIslandAngle(12, "Island_p_06", eIslandPic.BELL, new Vector3(81.4281f, 180f, 180f)),
            new rIslandAngle(13, "Island_p_04", eIslandPic.REPLAY, new Vector3(64.2851f, 180f, 180f)),
            new rIslandAngle(14, "Island_p_05", eIslandPic.MELON, new Vector3(47.1431f, 180f, 180f)),
            new rIslandAngle(15, "Island_p_01", eIslandPic.ISLAND, new Vector3(30.0002f, 180f, 180f)),
            new rIslandAngle(16, "Island_p_06", eIslandPic.BELL, new Vector3(12.8573f, 180f, 180f)),
            new rIslandAngle(17, "Island_p_04", eIslandPic.REPLAY, new Vector3(355.7145f, 180f, 180f)),
            new rIslandAngle(18, "Island_p_05", eIslandPic.MELON, new Vector3(338.5716f, 180f, 180f)),
            new rIslandAngle(19, "Island_p_01", eIslandPic.ISLAND, new Vector3(321.4287f, 180f, 180f)),
            new rIslandAngle(20, "Island_p_06", eIslandPic.BELL, new Vector3(304.2858f, 180f, 180f)),
            new rIslandAngle(21, "Island_p_04", eIslandPic.REPLAY, new Vector3(287.1429f, 180f, 180f))
        }
    };
}
