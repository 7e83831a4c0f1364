/*
 * Groups constant tables for a three-reel slot game with plain data holders for its dashboard,
 * round state and free-game bookkeeping. JOKERBARLIST gives every reel cell a sprite name, symbol
 * kind and rotation, and most tables leave index 0 as an empty or NONE placeholder so real indices
 * start at 1. JOKERLINE rows each start with 0 followed by three values from 1 to 9, the three
 * JOKERJCAINBAR arrays list ascending cell numbers within 1 to 21, and JOKERBARMAT holds an empty
 * entry then 14 sprite names. The other classes only size arrays and zero counters.
 */
using System;
using UnityEngine;

public class Const_Joker
{

    /// <summary>
    /// Three reels, matching rows 1 to 3 of JOKERBARLIST, whose row 0 is all placeholders. These
    /// static fields are not readonly, so any reassignment changes the value for every reader.
    /// </summary>
    public static int MAX_BAR = 3;   // Bar總數
    /// <summary>
    /// 21 cells per reel, matching columns 1 to 21 of JOKERBARLIST, where each entry's first
    /// argument equals its column. Consecutive X angles step by about 17.1429, which is 360 divided
    /// by 21, wrapping from 355.7145 to 12.8573. Cells 12 to 21 store (x,180,180), which as Euler
    /// angles equals an X rotation of 180 minus x, so cell 12 sits near 98.57 degrees, one step
    /// past cell 11 at 81.4281.
    /// </summary>
    public static int MAX_BARPIC = 21;  // Bar上面表格線數
    public static float SEC_FLICKER = 0.1f; // 機率閃爍
    public static int MAX_CLEAR = 10;   // 最大清數
    public static int MAX_BET = 3;   // 最大下注分數
    public static int MAX_BBCONUT = 25; //BB最大咬分
    public static int MAX_RBCOUNT = 8;  // RB最大咬分
    public static int BONUSGETMONEY = 14;   // BB 和 RB 使用的租借BAR圖
    public static byte COUUT_H = 12;   // COUNT__H 的表示
    public static byte COUNT_L = 13;   // COUNT__L 的表示

    /// <summary>
    /// A slash-separated path naming a child under Panel_JokerSlot, in the form Unity's
    /// Transform.Find accepts.
    /// </summary>
    public static string PATH_UI = "Panel_JokerSlot/UI"; // UI Parent 位置 

    // 連線表
    public static int[,] JOKERLINE = new int[,] { { 0, 0, 0, 0 }, { 0, 1, 4, 7 }, { 0, 2, 5, 8 }, { 0, 3, 6, 9 }, { 0, 1, 5, 9 }, { 0, 3, 5, 7 } };

    // 開始咬會出現哪些表格
    public static string[] JOKERBARMAT = { "", "Joker_p_01h", "Joker_p_02h", "Joker_p_03h", "Joker_p_04h", "Joker_p_05h", "Joker_p_06h", "Joker_p_07h", "Joker_p_01b", "Joker_p_02b", "Joker_p_03b", "Joker_p_04b", "Joker_p_05b", "Joker_p_06b", "Joker_p_07b" };

    // ★ Bar1
    public static int[] JOKERJCAINBARI = { 2, 5, 8, 12, 15, 19 };

    // ★  II
    public static int[] JOKERJCAINBARII = { 5, 10, 14, 18, 21 };

    // ★  III
    public static int[] JOKERJCAINBARIII = { 4, 8, 12, 16, 21 };

    // 開始咬會出現的格子
    public static rJokerAngle[,] JOKERBARLIST = new rJokerAngle[,] {
        {
                new rJokerAngle(0,"", eJokerPic.NONE, new Vector3(0,0,0)),
                new rJokerAngle(1,"", eJokerPic.NONE, new Vector3(0,0,0)),
                new rJokerAngle(2,"", eJokerPic.NONE, new Vector3(0,0,0)),
                new rJokerAngle(3,"", eJokerPic.NONE, new Vector3(0,0,0)),
                new rJokerAngle(4,"", eJokerPic.NONE, new Vector3(0,0,0)),
                new rJokerAngle(5,"", eJokerPic.NONE, new Vector3(0,0,0)),
                new rJokerAngle(6,"", eJokerPic.NONE, new Vector3(0,0,0)),
                new rJokerAngle(7,"", eJokerPic.NONE, new Vector3(0,0,0)),
                new rJokerAngle(8,"", eJokerPic.NONE, new Vector3(0,0,0)),
                new rJokerAngle(9,"", eJokerPic.NONE, new Vector3(0,0,0)),
                new rJokerAngle(10,"", eJokerPic.NONE, new Vector3(0,0,0)),
                new rJokerAngle(11,"", eJokerPic.NONE, new Vector3(0,0,0)),
                new rJokerAngle(12,"", eJokerPic.NONE, new Vector3(0,0,0)),
                new rJokerAngle(13,"", eJokerPic.NONE, new Vector3(0,0,0)),
                new rJokerAngle(14,"", eJokerPic.NONE, new Vector3(0,0,0)),
                new rJokerAngle(15,"", eJokerPic.NONE, new Vector3(0,0,0)),
                new rJokerAngle(16,"", eJokerPic.NONE, new Vector3(0,0,0)),
                new rJokerAngle(17,"", eJokerPic.NONE, new Vector3(0,0,0)),
                new rJokerAngle(18,"", eJokerPic.NONE, new Vector3(0,0,0)),
                new rJokerAngle(19,"", eJokerPic.NONE, new Vector3(0,0,0)),
                new rJokerAngle(20,"", eJokerPic.NONE, new Vector3(0,0,0)),
                new rJokerAngle(21,"", eJokerPic.NONE, new Vector3(0,0,0)) },
        //Bar 1
        {
                new rJokerAngle(0,"", eJokerPic.NONE, new Vector3(0,0,0)),
                new rJokerAngle(1,"Joker_p_03", eJokerPic.BAR, new Vector3(270,0,0)),
                new rJokerAngle(2,"Joker_p_06", eJokerPic.GRAPE, new Vector3(287.1429f,0,0)),
                new rJokerAngle(3,"Joker_p_04", eJokerPic.REPLAY, new Vector3(304.2858f,0,0)),
                new rJokerAngle(4,"Joker_p_06", eJokerPic.GRAPE, new Vector3(321.4287f,0,0)),
                new rJokerAngle(5,"Joker_p_05", eJokerPic.BELL, new Vector3(338.5716f,0,0)),
                new rJokerAngle(6,"Joker_p_02", eJokerPic.RED7, new Vector3(355.7145f,0,0)),
                new rJokerAngle(7,"Joker_p_04", eJokerPic.REPLAY, new Vector3(12.8573f,0,0)),
                new rJokerAngle(8,"Joker_p_06", eJokerPic.GRAPE, new Vector3(30.0002f,0,0)),
                new rJokerAngle(9,"Joker_p_04", eJokerPic.REPLAY, new Vector3(47.1431f,0,0)),
                new rJokerAngle(10,"Joker_p_06", eJokerPic.GRAPE, new Vector3(64.2851f,0,0)),
                new rJokerAngle(11,"Joker_p_03", eJokerPic.BAR, new Vector3(81.4281f,0,0)),
                new rJokerAngle(12,"Joker_p_07", eJokerPic.CHERRY, new Vector3(81.4281f,180,180)),
                new rJokerAngle(13,"Joker_p_06", eJokerPic.GRAPE, new Vector3(64.2851f,180,180)),
                new rJokerAngle(14,"Joker_p_04", eJokerPic.REPLAY, new Vector3(47.1431f,180,180)),
                new rJokerAngle(15,"Joker_p_06", eJokerPic.GRAPE, new Vector3(30.0002f,180,180)),
                new rJokerAngle(16,"Joker_p_02", eJokerPic.RED7, new Vector3(12.8573f,180,180)),
                new rJokerAngle(17,"Joker_p_01", eJokerPic.JOKER, new Vector3(355.7145f,180,180)),
                new rJokerAngle(18,"Joker_p_06", eJokerPic.GRAPE, new Vector3(338.5716f,180,180)),
                new rJokerAngle(19,"Joker_p_04", eJokerPic.REPLAY, new Vector3(321.4287f,180,180)),
                new rJokerAngle(20,"Joker_p_06", eJokerPic.GRAPE, new Vector3(304.2858f,180,180)),
                new rJokerAngle(21,"Joker_p_07", eJokerPic.CHERRY, new Vector3(287.1429f,180,180)) },
        //Bar 2
        {
            new rJokerAngle(0,"", eJokerPic.NONE, new Vector3(0,0,0)),
                new rJokerAngle(1,"Joker_p_04", eJokerPic.REPLAY, new Vector3(270,0,0)),
                new rJokerAngle(2,"Joker_p_05", eJokerPic.BELL, new Vector3(287.1429f,0,0)),
                new rJokerAngle(3,"Joker_p_06", eJokerPic.GRAPE, new Vector3(304.2858f,0,0)),
                new rJokerAngle(4,"Joker_p_07", eJokerPic.CHERRY, new Vector3(321.4287f,0,0)),
                new rJokerAngle(5,"Joker_p_04", eJokerPic.REPLAY, new Vector3(338.5716f,0,0)),
                new rJokerAngle(6,"Joker_p_02", eJokerPic.RED7, new Vector3(355.7145f,0,0)),
                new rJokerAngle(7,"Joker_p_06", eJokerPic.GRAPE, new Vector3(12.8573f,0,0)),
                new rJokerAngle(8,"Joker_p_07", eJokerPic.CHERRY, new Vector3(30.0002f,0,0)),
                new rJokerAngle(9,"Joker_p_04", eJokerPic.REPLAY, new Vector3(47.1431f,0,0)),
                new rJokerAngle(10,"Joker_p_05", eJokerPic.BELL, new Vector3(64.2851f,0,0)),
                new rJokerAngle(11,"Joker_p_06", eJokerPic.GRAPE, new Vector3(81.4281f,0,0)),
                new rJokerAngle(12,"Joker_p_07", eJokerPic.CHERRY, new Vector3(81.4281f,180,180)),
                new rJokerAngle(13,"Joker_p_04", eJokerPic.REPLAY, new Vector3(64.2851f,180,180)),
                new rJokerAngle(14,"Joker_p_03", eJokerPic.BAR, new Vector3(47.1431f,180,180)),
                new rJokerAngle(15,"Joker_p_06", eJokerPic.GRAPE, new Vector3(30.0002f,180,180)),
                new rJokerAngle(16,"Joker_p_07", eJokerPic.CHERRY, new Vector3(12.8573f,180,180)),
                new rJokerAngle(17,"Joker_p_01", eJokerPic.JOKER, new Vector3(355.7145f,180,180)),
                new rJokerAngle(18,"Joker_p_04", eJokerPic.REPLAY, new Vector3(338.5716f,180,180)),
                new rJokerAngle(19,"Joker_p_02", eJokerPic.RED7, new Vector3(321.4287f,180,180)),
                new rJokerAngle(20,"Joker_p_06", eJokerPic.GRAPE, new Vector3(304.2858f,180,180)),
                new rJokerAngle(21,"Joker_p_07", eJokerPic.CHERRY, new Vector3(287.1429f,180,180)) },
        //Bar 3
        {
            new rJokerAngle(0,"", eJokerPic.NONE, new Vector3(0,0,0)),
                new rJokerAngle(1,"Joker_p_06", eJokerPic.GRAPE, new Vector3(270,0,0)),
                new rJokerAngle(2,"Joker_p_01", eJokerPic.JOKER, new Vector3(287.1429f,0,0)),
                new rJokerAngle(3,"Joker_p_05", eJokerPic.BELL, new Vector3(304.2858f,0,0)),
                new rJokerAngle(4,"Joker_p_04", eJokerPic.REPLAY, new Vector3(321.4287f,0,0)),
                new rJokerAngle(5,"Joker_p_06", eJokerPic.GRAPE, new Vector3(338.5716f,0,0)),
                new rJokerAngle(6,"Joker_p_02", eJokerPic.RED7, new Vector3(355.7145f,0,0)),
                new rJokerAngle(7,"Joker_p_03", eJokerPic.BAR, new Vector3(12.8573f,0,0)),
                new rJokerAngle(8,"Joker_p_05", eJokerPic.BELL, new Vector3(30.0002f,0,0)),
                new rJokerAngle(9,"Joker_p_04", eJokerPic.REPLAY, new Vector3(47.1431f,0,0)),
                new rJokerAngle(10,"Joker_p_06", eJokerPic.GRAPE, new Vector3(64.2851f,0,0)),
                new rJokerAngle(11,"Joker_p_01", eJokerPic.JOKER, new Vector3(81.4281f,0,0)),
                new rJokerAngle(12,"Joker_p_05", eJokerPic.BELL, new Vector3(81.4281f,180,180)),
                new rJokerAngle(13,"Joker_p_04", eJokerPic.REPLAY, new Vector3(64.2851f,180,180)),
                new rJokerAngle(14,"Joker_p_06", eJokerPic.GRAPE, new Vector3(47.1431f,180,180)),
                new rJokerAngle(15,"Joker_p_01", eJokerPic.JOKER, new Vector3(30.0002f,180,180)),
                new rJokerAngle(16,"Joker_p_05", eJokerPic.BELL, new Vector3(12.8573f,180,180)),
                new rJokerAngle(17,"Joker_p_04", eJokerPic.REPLAY, new Vector3(355.7145f,180,180)),
                new rJokerAngle(18,"Joker_p_06", eJokerPic.GRAPE, new Vector3(338.5716f,180,180)),
                new rJokerAngle(19,"Joker_p_01", eJokerPic.JOKER, new Vector3(321.4287f,180,180)),
                new rJokerAngle(20,"Joker_p_05", eJokerPic.BELL, new Vector3(304.2858f,180,180)),
                new rJokerAngle(21,"Joker_p_04", eJokerPic.REPLAY, new Vector3(287.1429f,180,180)) }
    };

    // 七小六中
    public static string[] mPrizeString = { "NONE", "大象", "葡萄", "小花", "銅鐘", "小丑", "77BAR", "紅七" };

    // 一般 RB BB
    public static string[] mModeString = { "NONE", "一般", "RB", "BB" };

}

/// <summary>
/// 儀表板
/// </summary>
public class rJumboInOut
{
    /// <summary>
    /// Starts at zero with a four-entry Cycle array, the same shapes SlotLottoryData carries.
    /// </summary>
    public int TotalCycle;
    public int[] Cycle;
    public rJumboInOut()
    {
        TotalCycle = 0;
        Cycle = new int[4];
    }
}

public class TJumboInfo : TBaseInfo
{
    /// <summary>
    /// 儀表板
    /// </summary>
    public rJumboInOut JumboInOut;
    /// <summary>
    /// Base TBaseInfo construction runs first, then JumboInOut is allocated, so a fresh object
    /// never holds a null dashboard.
    /// </summary>
    public TJumboInfo()
    {
        JumboInOut = new rJumboInOut();
    }
}

/// <summary>
/// 輪盤遊戲資訊
/// </summary>
public class SlotLottoryData
{
    /// <summary>
    /// NowCycle and TotalCycle both start at 0; nothing here keeps NowCycle at or below TotalCycle.
    /// </summary>
    public int TotalCycle;  //總局數
    public int NowCycle;    //當局數
    public int[] Cycle; //金幣數(一般局,非一般局)
    public int BetMode; //目前遊戲模式
    public int TotalWinMoney;   //總贏金幣
    public double TotalOdds;    //總賠率
    public byte GameState;  // 遊戲狀態
    /// <summary>
    /// As a ushort it holds 0 to 65535, and unchecked arithmetic past that wraps back to 0.
    /// </summary>
    public ushort FreeGamecount;  //次數
    public Int32 Coin;  //玩家剩下的分數
    public int[] BarStopIndex;  //  滾輪掃到的格子(Index)
    /// <summary>
    /// Both month arrays have four entries, so current and previous months line up index for index.
    /// </summary>
    public int[] NowMonthData; // 月統計資料
    public int[] PreMonethData; // 月統計資料

    public SlotLottoryData()
    {
        // Zeroes every scalar and sizes the arrays at 4, 5, 4 and 4; new int arrays already start
        // at zero. Coin is Int32, the same type as int, and can hold negatives.
        TotalCycle = 0;
        NowCycle = 0;
        Cycle = new int[4];
        BetMode = 0;
        TotalWinMoney = 0;
        TotalOdds = 0;
        GameState = 0;
        FreeGamecount = 0;
        Coin = 0;
        // Five stop indices, whereas Const_Joker.MAX_BAR is 3, so this size does not follow that
        // constant.
        BarStopIndex = new int[5];
        NowMonthData = new int[4];
        PreMonethData = new int[4];
    }
}

/// <summary>
/// 免費遊戲暫存用
/// </summary>
public class FreeGameSaveData
{
    public int[] SaveIndex; // 比檔用
    public int SaveGetMoney;    // 儲存中獎金額

    public FreeGameSaveData()
    {
        // Five entries, the same length as SlotLottoryData.BarStopIndex, so the two can be
        // compared entry by entry.
        SaveIndex = new int[5];
        SaveGetMoney = 0;
    }
}

/// <summary>
/// 集片免費遊戲
/// </summary>
public class JumboFreeGame
{
    public bool[] mIsHaveChip;      // 有無得到集片免費遊戲 代表
    public int[] mChipIndex;        // 集片免費遊戲 的遊戲模式
    /// <summary>
    /// A separate field, not derived from the arrays, so whatever code fills the chips must set it
    /// itself.
    /// </summary>
    public bool mIsReadyFreeGame;   // 是否可以開始集片免費遊戲

    public JumboFreeGame()
    {
        // Both arrays have three entries, so one index addresses a chip flag and its mode; flags
        // start false and modes 0.
        mIsHaveChip = new bool[3];
        mChipIndex = new int[3];
        mIsReadyFreeGame = false;
    }
}
