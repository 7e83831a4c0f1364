using UnityEngine;

/// <summary>
/// Constants and lookup tables of the south slot, laid out like Const_MowCow: reels, lines and
/// positions count from 1, entry 0 is kept empty.
/// </summary>
public static class Const_South
{
    //輪盤數量
    public static int MAX_BAR = 3;
    //輪盤上的圖案數量
    public static int MAX_BARPIC = 21;
    //獎勵閃爍時間(秒
    public static float SEC_FLICKER = 0.1f;
    //獎勵閃爍切換時的時間
    public static float SEC_FLICKER2 = 0.2f;
    //獎勵取消的秒數
    public static int MAX_CLEAR = 10;
    //下注金額選項
    public static int MAX_BET = 3;
    //連線選擇
    public static int[,] SOUTHLINE = { { 00, 00, 00, 00 }, { 00, 01, 04, 07 }, { 00, 02, 05, 08 }, { 00, 03, 06, 09 }, { 00, 01, 05, 09 }, { 00, 03, 05, 07 } };
    //表格套線位置
    public static string PATH_UI = "Panel_SouthSlot/UI";

    //輪盤之牌名列
    public static string[] SOUTHBARMAT = { "", "South_p_01h", "South_p_02h", "South_p_03h", "South_p_04h",
        "South_p_05h", "South_p_06h", "South_p_07h", "South_p_01b",
        "South_p_02b", "South_p_03b", "South_p_04b", "South_p_05b",
        "South_p_06b", "South_p_07b" };

    // Positions a reel may stop on during a bonus, per reel
    public static int[] SOUTHJCAINBARI = { 2, 5, 8, 12, 15, 19 };
    public static int[] SOUTHJCAINBARII = { 5, 10, 14, 18, 21 };
    public static int[] SOUTHJCAINBARIII = { 4, 8, 12, 16, 21 };

    //中獎動畫特效
    public static string[] PrizeAnimation = { "", "N_09_A1", "N_09_A2", "N_09_A3", "N_09_A4", "N_09_A5" };

    //底下停止圖案位置
    public static rSouthAngle[,] SOUTHBARLIST = new rSouthAngle[4, 22]
    {
        {// 0: not a bar
            new rSouthAngle(0, "", eSouthPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSouthAngle(1, "", eSouthPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSouthAngle(2, "", eSouthPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSouthAngle(3, "", eSouthPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSouthAngle(4, "", eSouthPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSouthAngle(5, "", eSouthPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSouthAngle(6, "", eSouthPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSouthAngle(7, "", eSouthPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSouthAngle(8, "", eSouthPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSouthAngle(9, "", eSouthPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSouthAngle(10, "", eSouthPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSouthAngle(11, "", eSouthPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSouthAngle(12, "", eSouthPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSouthAngle(13, "", eSouthPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSouthAngle(14, "", eSouthPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSouthAngle(15, "", eSouthPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSouthAngle(16, "", eSouthPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSouthAngle(17, "", eSouthPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSouthAngle(18, "", eSouthPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSouthAngle(19, "", eSouthPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSouthAngle(20, "", eSouthPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSouthAngle(21, "", eSouthPic.NONE, new Vector3(0f, 0f, 0f))
        },
        {// Bar 1
            new rSouthAngle(0, "", eSouthPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSouthAngle(1, "South_p_04", eSouthPic.REPLAY, new Vector3(270f, 0f, 0f)),
            new rSouthAngle(2, "South_p_01", eSouthPic.BLUE7, new Vector3(287.1429f, 0f, 0f)),
            new rSouthAngle(3, "South_p_02", eSouthPic.RED7, new Vector3(304.2858f, 0f, 0f)),
            new rSouthAngle(4, "South_p_01", eSouthPic.BLUE7, new Vector3(321.4287f, 0f, 0f)),
            new rSouthAngle(5, "South_p_06", eSouthPic.BELL, new Vector3(338.5716f, 0f, 0f)),
            new rSouthAngle(6, "South_p_04", eSouthPic.REPLAY, new Vector3(355.7145f, 0f, 0f)),
            new rSouthAngle(7, "South_p_05", eSouthPic.MELON, new Vector3(12.8573f, 0f, 0f)),
            new rSouthAngle(8, "South_p_07", eSouthPic.CHERRY, new Vector3(30.0002f, 0f, 0f)),
            new rSouthAngle(9, "South_p_03", eSouthPic.SOUTH, new Vector3(47.1431f, 0f, 0f)),
            new rSouthAngle(10, "South_p_06", eSouthPic.BELL, new Vector3(64.2851f, 0f, 0f)),
            new rSouthAngle(11, "South_p_04", eSouthPic.REPLAY, new Vector3(81.4281f, 0f, 0f)),
            new rSouthAngle(12, "South_p_05", eSouthPic.MELON, new Vector3(81.4281f, 180f, 180f)),
            new rSouthAngle(13, "South_p_03", eSouthPic.SOUTH, new Vector3(64.2851f, 180f, 180f)),
            new rSouthAngle(14, "South_p_06", eSouthPic.BELL, new Vector3(47.1431f, 180f, 180f)),
            new rSouthAngle(15, "South_p_04", eSouthPic.REPLAY, new Vector3(30.0002f, 180f, 180f)),
            new rSouthAngle(16, "South_p_05", eSouthPic.MELON, new Vector3(12.8573f, 180f, 180f)),
            new rSouthAngle(17, "South_p_07", eSouthPic.CHERRY, new Vector3(355.7145f, 180f, 180f)),
            new rSouthAngle(18, "South_p_02", eSouthPic.RED7, new Vector3(338.5716f, 180f, 180f)),
            new rSouthAngle(19, "South_p_06", eSouthPic.BELL, new Vector3(321.4287f, 180f, 180f)),
            new rSouthAngle(20, "South_p_04", eSouthPic.REPLAY, new Vector3(304.2858f, 180f, 180f)),
            new rSouthAngle(21, "South_p_05", eSouthPic.MELON, new Vector3(287.1429f, 180f, 180f))
        },
        {// Bar 2
            new rSouthAngle(0, "", eSouthPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSouthAngle(1, "South_p_07", eSouthPic.CHERRY, new Vector3(270f, 0f, 0f)),
            new rSouthAngle(2, "South_p_01", eSouthPic.BLUE7, new Vector3(287.1429f, 0f, 0f)),
            new rSouthAngle(3, "South_p_06", eSouthPic.BELL, new Vector3(304.2858f, 0f, 0f)),
            new rSouthAngle(4, "South_p_05", eSouthPic.MELON, new Vector3(321.4287f, 0f, 0f)),
            new rSouthAngle(5, "South_p_04", eSouthPic.REPLAY, new Vector3(338.5716f, 0f, 0f)),
            new rSouthAngle(6, "South_p_07", eSouthPic.CHERRY, new Vector3(355.7145f, 0f, 0f)),
            new rSouthAngle(7, "South_p_06", eSouthPic.BELL, new Vector3(12.8573f, 0f, 0f)),
            new rSouthAngle(8, "South_p_02", eSouthPic.RED7, new Vector3(30.0002f, 0f, 0f)),
            new rSouthAngle(9, "South_p_04", eSouthPic.REPLAY, new Vector3(47.1431f, 0f, 0f)),
            new rSouthAngle(10, "South_p_07", eSouthPic.CHERRY, new Vector3(64.2851f, 0f, 0f)),
            new rSouthAngle(11, "South_p_06", eSouthPic.BELL, new Vector3(81.4281f, 0f, 0f)),
            new rSouthAngle(12, "South_p_05", eSouthPic.MELON, new Vector3(81.4281f, 180f, 180f)),
            new rSouthAngle(13, "South_p_04", eSouthPic.REPLAY, new Vector3(64.2851f, 180f, 180f)),
            new rSouthAngle(14, "South_p_07", eSouthPic.CHERRY, new Vector3(47.1431f, 180f, 180f)),
            new rSouthAngle(15, "South_p_06", eSouthPic.BELL, new Vector3(30.0002f, 180f, 180f)),
            new rSouthAngle(16, "South_p_03", eSouthPic.SOUTH, new Vector3(12.8573f, 180f, 180f)),
            new rSouthAngle(17, "South_p_04", eSouthPic.REPLAY, new Vector3(355.7145f, 180f, 180f)),
            new rSouthAngle(18, "South_p_07", eSouthPic.CHERRY, new Vector3(338.5716f, 180f, 180f)),
            new rSouthAngle(19, "South_p_06", eSouthPic.BELL, new Vector3(321.4287f, 180f, 180f)),
            new rSouthAngle(20, "South_p_05", eSouthPic.MELON, new Vector3(304.2858f, 180f, 180f)),
            new rSouthAngle(21, "South_p_04", eSouthPic.REPLAY, new Vector3(287.1429f, 180f, 180f))
        },
        {// Bar 3
            new rSouthAngle(0, "", eSouthPic.NONE, new Vector3(0f, 0f, 0f)),
            new rSouthAngle(1, "South_p_04", eSouthPic.REPLAY, new Vector3(270f, 0f, 0f)),
            new rSouthAngle(2, "South_p_01", eSouthPic.BLUE7, new Vector3(287.1429f, 0f, 0f)),
            new rSouthAngle(3, "South_p_03", eSouthPic.SOUTH, new Vector3(304.2858f, 0f, 0f)),
            new rSouthAngle(4, "South_p_02", eSouthPic.RED7, new Vector3(321.4287f, 0f, 0f)),
            new rSouthAngle(5, "South_p_06", eSouthPic.BELL, new Vector3(338.5716f, 0f, 0f)),
            new rSouthAngle(6, "South_p_04", eSouthPic.REPLAY, new Vector3(355.7145f, 0f, 0f)),
            new rSouthAngle(7, "South_p_05", eSouthPic.MELON, new Vector3(12.8573f, 0f, 0f)),
            new rSouthAngle(8, "South_p_07", eSouthPic.CHERRY, new Vector3(30.0002f, 0f, 0f)),
            new rSouthAngle(9, "South_p_06", eSouthPic.BELL, new Vector3(47.1431f, 0f, 0f)),
            new rSouthAngle(10, "South_p_04", eSouthPic.REPLAY, new Vector3(64.2851f, 0f, 0f)),
            new rSouthAngle(11, "South_p_05", eSouthPic.MELON, new Vector3(81.4281f, 0f, 0f)),
            new rSouthAngle(12, "South_p_07", eSouthPic.CHERRY, new Vector3(81.4281f, 180f, 180f)),
            new rSouthAngle(13, "South_p_06", eSouthPic.BELL, new Vector3(64.2851f, 180f, 180f)),
            new rSouthAngle(14, "South_p_04", eSouthPic.REPLAY, new Vector3(47.1431f, 180f, 180f)),
            new rSouthAngle(15, "South_p_05", eSouthPic.MELON, new Vector3(30.0002f, 180f, 180f)),
            new rSouthAngle(16, "South_p_07", eSouthPic.CHERRY, new Vector3(12.8573f, 180f, 180f)),
            new rSouthAngle(17, "South_p_06", eSouthPic.BELL, new Vector3(355.7145f, 180f, 180f)),
            new rSouthAngle(18, "South_p_04", eSouthPic.REPLAY, new Vector3(338.5716f, 180f, 180f)),
            new rSouthAngle(19, "South_p_05", eSouthPic.MELON, new Vector3(321.4287f, 180f, 180f)),
            new rSouthAngle(20, "South_p_07", eSouthPic.CHERRY, new Vector3(304.2858f, 180f, 180f)),
            new rSouthAngle(21, "South_p_06", eSouthPic.BELL, new Vector3(287.1429f, 180f, 180f))
        }
    };
}
