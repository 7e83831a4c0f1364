/*
 * Holds the data shapes and fixed tables for a three-reel slot game. rMowCowInOut carries cycle
 * counters, the BB and RB counts and a nine-slot prize record array, and TMowCowInfo creates one
 * on construction, so a new info object always has it. rMowCowAngle ties each reel stop to a
 * material name, a symbol kind and a rotation, and Const_MowCow.MowCowBARLIST is built from these
 * values, one row per reel. rMowCowStopdown and rMowCowPrizeData are small value groups, and the
 * remaining classes extend base types with either nothing or one field.
 */
using UnityEngine;
using System;

public class rMowCowInOut
{
    public int TotalCycle;
    public int Cycle;
    /// <summary>
    /// UInt16 holds 0 to 65535. In the language's default unchecked context, casting a larger int
    /// into these fields wraps it, so 65536 becomes 0.
    /// </summary>
    public UInt16 BB;
    public UInt16 RB;
    public rPrizeRecord[] PrizeRecord;

    public rMowCowInOut()
    {
        // The length is fixed at 9, so code that fills or reads prize records must stay within
        // indices 0–8. Only the array is created here; no constructor of rPrizeRecord runs.
        PrizeRecord = new rPrizeRecord[9]; //獎項 BB*2 RB*3 其他*4=9
    }
}

/// <summary>
/// Because the constructor allocates MowCowInOut, a fresh instance needs no null check before its
/// counters or PrizeRecord array are used, unless the field is later set to null.
/// </summary>
public class TMowCowInfo : TBaseInfo  // 雀神決定隻資料結構
{
    public rMowCowInOut MowCowInOut;

    public TMowCowInfo()
    {
        MowCowInOut = new rMowCowInOut();
    }
}

//牌型表
public class rMowCowPrizeData
{
    public byte PrizeKind; //ID
    /// <summary>
    /// Both fields are bytes, so kinds and rates range from 0 to 255, and a larger rate cannot be
    /// stored here.
    /// </summary>
    public byte PrizeRate;//倍率

    public rMowCowPrizeData(byte vPrizeKind, byte vPrizeRate)
    {
        PrizeKind = vPrizeKind;
        PrizeRate = vPrizeRate;

    }
}

//輪盤位置表
public struct rMowCowAngle
{
    /// <summary>
    /// In MowCowBARLIST the ID equals the element's column index, 0–21, and column 0 is a blank
    /// entry in every row.
    /// </summary>
    public int ID;
    /// <summary>
    /// Holds bare material names such as MowCow_p_04. MowCowBARMAT holds the same seven names with
    /// h and b suffixes at indices 1–7 and 8–14.
    /// </summary>
    public string Mat;
    public eMowCowPic Kind;
    /// <summary>
    /// In MowCowBARLIST, stops 1–11 step the x angle by about 17.1429 degrees (360/21, one step per
    /// picture), from 270 through 360 to 81.4281. Stops 12–21 use (x, 180, 180), which in Unity's
    /// Euler order is the same rotation as (180 - x, 0, 0). Stop 12 is therefore 180 - 81.4281 =
    /// 98.5719, one step past stop 11. Stop 21 is 180 - 287.1429 = -107.1429, that is 252.857, one
    /// step before stop 1, which closes the circle.
    /// </summary>
    public Vector3 Angle;

    /// <summary>
    /// Because this is a struct, an element read from MowCowBARLIST into a local is a copy, and
    /// changing that copy leaves the table untouched.
    /// </summary>
    public rMowCowAngle(int vID, string vMat, eMowCowPic vKind, Vector3 vAngle)
    {
        ID = vID;
        Mat = vMat;
        Kind = vKind;
        Angle = vAngle;
    }
}

//回傳表格
public struct rMowCowStopdown
{
    public int BarID;
    public eMowCowPic Pic;
    public int Line;

    /// <summary>
    /// As with any struct, new rMowCowStopdown() with no arguments still compiles; it leaves BarID
    /// and Line at 0 and Pic at the enum's zero value.
    /// </summary>
    public rMowCowStopdown(int vBarID, eMowCowPic vPic, int vLine)
    {
        BarID = vBarID;
        Pic = vPic;
        Line = vLine;
    }
}

public class TMowCowSlotAutoStop : TBaseSlotAutoStop
{

}


//--- 麻雀機主讀取資料內容
public class TMowCowSlotInfo : TBaseSlotInfo
{
    public int TotalCycle; //連續週期
}


/// <summary>
/// MowCowBARLIST is a 4 by 22 table whose row 0 and column 0 are blank, so it is indexed directly
/// by reel number 1–MAX_BAR (3) and stop number 1–MAX_BARPIC (21). MOWCOWLINE is 6 by 4 with row 0
/// and column 0 set to zero. Each of its rows 1–5 names one cell per reel, taken from 1–3 for the
/// first reel, 4–6 for the second and 7–9 for the third; for example, row 4 is 1, 5, 9 and row 5 is
/// 3, 5, 7. MowCowBARMAT has 15 entries, with index 0 blank.
/// </summary>
public class Const_MowCow
{
	//讀取的時候如果出錯以這個為準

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
    public static int[,] MOWCOWLINE = { { 00, 00, 00, 00 }, { 00, 01, 04, 07 }, { 00, 02, 05, 08 }, { 00, 03, 06, 09 }, { 00, 01, 05, 09 }, { 00, 03, 05, 07 } };
    //表格套線位置
    public static string PATH_UI = "Panel_MowCowSlot/UI";
    //霸王龍飛走最終位置
    public static Vector3 ButterFlyResetPosition = new Vector3(0.0f, 128.0f, 0.0f);

    //輪盤之牌名列
	public static string[] MowCowBARMAT = {"",	"MowCow_p_01h",	"MowCow_p_02h",	"MowCow_p_03h",	"MowCow_p_04h",
		"MowCow_p_05h",	"MowCow_p_06h",	"MowCow_p_07h",	"MowCow_p_01b",
		"MowCow_p_02b",	"MowCow_p_03b",	"MowCow_p_04b",	"MowCow_p_05b",
		"MowCow_p_06b",	"MowCow_p_07b"};
	//底下停止圖案位置
	static public rMowCowAngle[,] MowCowBARLIST = {	{
            new rMowCowAngle(00, "", eMowCowPic.NONE, new Vector3(00f, 00f, 00f)),
			new rMowCowAngle(01, "", eMowCowPic.NONE, new Vector3(00f, 00f, 00f)),
			new rMowCowAngle(02, "", eMowCowPic.NONE, new Vector3(00f, 00f, 00f)),
			new rMowCowAngle(03, "", eMowCowPic.NONE, new Vector3(00f, 00f, 00f)),
			new rMowCowAngle(04, "", eMowCowPic.NONE, new Vector3(00f, 00f, 00f)),
			new rMowCowAngle(05, "", eMowCowPic.NONE, new Vector3(00f, 00f, 00f)),
			new rMowCowAngle(06, "", eMowCowPic.NONE, new Vector3(00f, 00f, 00f)),
			new rMowCowAngle(07, "", eMowCowPic.NONE, new Vector3(00f, 00f, 00f)),
			new rMowCowAngle(08, "", eMowCowPic.NONE, new Vector3(00f, 00f, 00f)),
			new rMowCowAngle(09, "", eMowCowPic.NONE, new Vector3(00f, 00f, 00f)),
			new rMowCowAngle(10, "", eMowCowPic.NONE, new Vector3(00f, 00f, 00f)),
			new rMowCowAngle(11, "", eMowCowPic.NONE, new Vector3(00f, 00f, 00f)),
			new rMowCowAngle(12, "", eMowCowPic.NONE, new Vector3(00f, 00f, 00f)),
			new rMowCowAngle(13, "", eMowCowPic.NONE, new Vector3(00f, 00f, 00f)),
			new rMowCowAngle(14, "", eMowCowPic.NONE, new Vector3(00f, 00f, 00f)),
			new rMowCowAngle(15, "", eMowCowPic.NONE, new Vector3(00f, 00f, 00f)),
			new rMowCowAngle(16, "", eMowCowPic.NONE, new Vector3(00f, 00f, 00f)),
			new rMowCowAngle(17, "", eMowCowPic.NONE, new Vector3(00f, 00f, 00f)),
			new rMowCowAngle(18, "", eMowCowPic.NONE, new Vector3(00f, 00f, 00f)),
			new rMowCowAngle(19, "", eMowCowPic.NONE, new Vector3(00f, 00f, 00f)),
			new rMowCowAngle(20, "", eMowCowPic.NONE, new Vector3(00f, 00f, 00f)),
			new rMowCowAngle(21, "", eMowCowPic.NONE, new Vector3(00f, 00f, 00f))
		},
		{
		new rMowCowAngle(00, "", eMowCowPic.NONE, new Vector3(00f, 00f, 00f)),
			new rMowCowAngle(01, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3(270f, 00f, 00f)),
			new rMowCowAngle(02, "MowCow_p_03", eMowCowPic.WHITE7, new Vector3(287.1429f, 00f, 00f)),
			new rMowCowAngle(03, "MowCow_p_02", eMowCowPic.RED7, new Vector3(304.2858f, 00f, 00f)),
			new rMowCowAngle(04, "MowCow_p_03", eMowCowPic.WHITE7, new Vector3(321.4287f, 00f, 00f)),
			new rMowCowAngle(05, "MowCow_p_05", eMowCowPic.BELL, new Vector3(338.5716f, 00f, 00f)),
			new rMowCowAngle(06, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3(355.7145f, 00f, 00f)),
			new rMowCowAngle(07, "MowCow_p_06", eMowCowPic.MELON, new Vector3(12.8573f, 00f, 00f)),
			new rMowCowAngle(08, "MowCow_p_07", eMowCowPic.CHERRY, new Vector3(30.0002f, 00f, 00f)),
			new rMowCowAngle(09, "MowCow_p_01", eMowCowPic.MowCow, new Vector3(47.1431f, 00f, 00f)),
			new rMowCowAngle(10, "MowCow_p_05", eMowCowPic.BELL, new Vector3(64.2851f, 00f, 00f)),
			new rMowCowAngle(11, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3(81.4281f, 00f, 00f)),
			new rMowCowAngle(12, "MowCow_p_06", eMowCowPic.MELON, new Vector3(81.4281f, 180f, 180f)),
			new rMowCowAngle(13, "MowCow_p_01", eMowCowPic.MowCow, new Vector3(64.2851f, 180f, 180f)),
			new rMowCowAngle(14, "MowCow_p_05", eMowCowPic.BELL, new Vector3(47.1431f, 180f, 180f)),
			new rMowCowAngle(15, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3(30.0002f, 180f, 180f)),
			new rMowCowAngle(16, "MowCow_p_06", eMowCowPic.MELON, new Vector3(12.8573f, 180f, 180f)),
			new rMowCowAngle(17, "MowCow_p_07", eMowCowPic.CHERRY, new Vector3(355.7145f, 180f, 180f)),
			new rMowCowAngle(18, "MowCow_p_02", eMowCowPic.RED7, new Vector3(338.5716f, 180f, 180f)),
			new rMowCowAngle(19, "MowCow_p_05", eMowCowPic.BELL, new Vector3(321.4287f, 180f, 180f)),
			new rMowCowAngle(20, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3(304.2858f, 180f, 180f)),
			new rMowCowAngle(21, "MowCow_p_06", eMowCowPic.MELON, new Vector3(287.1429f, 180f, 180f))
		},
		{
		new rMowCowAngle(00, "", eMowCowPic.NONE, new Vector3(00f, 00f, 00f)),
			new rMowCowAngle(01, "MowCow_p_07", eMowCowPic.CHERRY, new Vector3(270f, 00f, 00f)),
			new rMowCowAngle(02, "MowCow_p_03", eMowCowPic.WHITE7, new Vector3(287.1429f, 00f, 00f)),
			new rMowCowAngle(03, "MowCow_p_05", eMowCowPic.BELL, new Vector3(304.2858f, 00f, 00f)),
			new rMowCowAngle(04, "MowCow_p_06", eMowCowPic.MELON, new Vector3(321.4287f, 00f, 00f)),
			new rMowCowAngle(05, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3(338.5716f, 00f, 00f)),
			new rMowCowAngle(06, "MowCow_p_07", eMowCowPic.CHERRY, new Vector3(355.7145f, 00f, 00f)),
			new rMowCowAngle(07, "MowCow_p_05", eMowCowPic.BELL, new Vector3(12.8573f, 00f, 00f)),
			new rMowCowAngle(08, "MowCow_p_02", eMowCowPic.RED7, new Vector3(30.0002f, 00f, 00f)),
			new rMowCowAngle(09, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3(47.1431f, 00f, 00f)),
			new rMowCowAngle(10, "MowCow_p_07", eMowCowPic.CHERRY, new Vector3(64.2851f, 00f, 00f)),
			new rMowCowAngle(11, "MowCow_p_05", eMowCowPic.BELL, new Vector3(81.4281f, 00f, 00f)),
			new rMowCowAngle(12, "MowCow_p_06", eMowCowPic.MELON, new Vector3(81.4281f, 180f, 180f)),
			new rMowCowAngle(13, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3(64.2851f, 180f, 180f)),
			new rMowCowAngle(14, "MowCow_p_07", eMowCowPic.CHERRY, new Vector3(47.1431f, 180f, 180f)),
			new rMowCowAngle(15, "MowCow_p_05", eMowCowPic.BELL, new Vector3(30.0002f, 180f, 180f)),
			new rMowCowAngle(16, "MowCow_p_01", eMowCowPic.MowCow, new Vector3(12.8573f, 180f, 180f)),
			new rMowCowAngle(17, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3(355.7145f, 180f, 180f)),
			new rMowCowAngle(18, "MowCow_p_07", eMowCowPic.CHERRY, new Vector3(338.5716f, 180f, 180f)),
			new rMowCowAngle(19, "MowCow_p_05", eMowCowPic.BELL, new Vector3(321.4287f, 180f, 180f)),
			new rMowCowAngle(20, "MowCow_p_06", eMowCowPic.MELON, new Vector3(304.2858f, 180f, 180f)),
			new rMowCowAngle(21, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3(287.1429f, 180f, 180f))
		},
		{
		new rMowCowAngle(00, "", eMowCowPic.NONE, new Vector3(00f, 00f, 00f)),
			new rMowCowAngle(01, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3(270f, 00f, 00f)),
			new rMowCowAngle(02, "MowCow_p_03", eMowCowPic.WHITE7, new Vector3(287.1429f, 00f, 00f)),
			new rMowCowAngle(03, "MowCow_p_01", eMowCowPic.MowCow, new Vector3(304.2858f, 00f, 00f)),
			new rMowCowAngle(04, "MowCow_p_02", eMowCowPic.RED7, new Vector3(321.4287f, 00f, 00f)),
			new rMowCowAngle(05, "MowCow_p_05", eMowCowPic.BELL, new Vector3(338.5716f, 00f, 00f)),
			new rMowCowAngle(06, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3(355.7145f, 00f, 00f)),
			new rMowCowAngle(07, "MowCow_p_06", eMowCowPic.MELON, new Vector3(12.8573f, 00f, 00f)),
			new rMowCowAngle(08, "MowCow_p_07", eMowCowPic.CHERRY, new Vector3(30.0002f, 00f, 00f)),
			new rMowCowAngle(09, "MowCow_p_05", eMowCowPic.BELL, new Vector3(47.1431f, 00f, 00f)),
			new rMowCowAngle(10, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3(64.2851f, 00f, 00f)),
			new rMowCowAngle(11, "MowCow_p_06", eMowCowPic.MELON, new Vector3(81.4281f, 00f, 00f)),
			new rMowCowAngle(12, "MowCow_p_07", eMowCowPic.CHERRY, new Vector3(81.4281f, 180f, 180f)),
			new rMowCowAngle(13, "MowCow_p_05", eMowCowPic.BELL, new Vector3(64.2851f, 180f, 180f)),
			new rMowCowAngle(14, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3(47.1431f, 180f, 180f)),
			new rMowCowAngle(15, "MowCow_p_06", eMowCowPic.MELON, new Vector3(30.0002f, 180f, 180f)),
			new rMowCowAngle(16, "MowCow_p_07", eMowCowPic.CHERRY, new Vector3(12.8573f, 180f, 180f)),
			new rMowCowAngle(17, "MowCow_p_05", eMowCowPic.BELL, new Vector3(355.7145f, 180f, 180f)),
			new rMowCowAngle(18, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3(338.5716f, 180f, 180f)),
			new rMowCowAngle(19, "MowCow_p_06", eMowCowPic.MELON, new Vector3(321.4287f, 180f, 180f)),
			new rMowCowAngle(20, "MowCow_p_07", eMowCowPic.CHERRY, new Vector3(304.2858f, 180f, 180f)),
			new rMowCowAngle(21, "MowCow_p_05", eMowCowPic.BELL, new Vector3(287.1429f, 180f, 180f))
		}
	};
    //中獎表
    public static string[] DebugString = {"沒中獎","青再連線","西瓜連線","小花連線","銅鐘連線","MowCow(RB)MowCow七(RB)","白七(BB)紅七(BB)"};
    /// <summary>
    /// This list has six labels, starting with none at index 0. DebugString above has seven
    /// entries, and PrizeAnimation below has six with index 0 blank.
    /// </summary>
    public static string[] DebugModeString = { "none", "一般模式", "JaCinBonus", "BigBonus", "BB模式進JaCin", "Bonus準備" };
    //中獎動畫特效
    public static string[] PrizeAnimation = { "", "N_09_A1", "N_09_A2", "N_09_A3", "N_09_A4", "N_09_A5" };
    //以下為站姿專用
    //麻雀的比對表(包含另外兩個人)
    public static int[] MowCowJCAINBARI = { 1, 6, 11, 15, 20 };
    public static int[] MowCowJCAINBARII = { 5, 9, 13, 17, 21 };
    public static int[] MowCowJCAINBARIII = { 1, 6, 10, 14, 18 };
}
