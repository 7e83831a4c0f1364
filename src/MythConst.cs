/*
 * Holds the data shapes and constants for a slot game with up to six players and a boss. TMythInfo
 * starts with six seats and zero counts. rMythLottery carries a prize kind, a rate and one symbol
 * per wheel; rMythBoss carries a boss kind with hit points; and rMythRankData carries rank, extra
 * coin and score arrays. The struct constructors size their arrays from Const_Myth.MAX_WHEEL and
 * MAX_PLAYER, which ties them to the wheel count and to the fly-to-boss position tables.
 */
using UnityEngine;


public class TMythSlotInfo : TBaseSlotInfo
{
    public int Bouns;
}

/// <summary>
/// PeopleMAX starts at 6, the same value as Const_Myth.MAX_PLAYER, but it is set separately, so
/// changing one does not change the other.
/// </summary>
public class TMythInfo : TBaseInfo	//神話大亂鬥資料結構
{
    public byte PeopleMAX;
    public byte PeopleNow;
    public int TotalCycle;
    public int FreeGame;
    public int OverAll;
    public TMythInfo()
    {
        PeopleMAX = 6;
        PeopleNow = 0;
        TotalCycle = 0;
        FreeGame = 0;
        OverAll = 0;
    }
}


public class TMythSlotAutoStop : TBaseSlotAutoStop
{
    public bool QuickStop;
}

public static class Const_Myth
{
    public enum SlotMode
    {
        Kind_None = 0,
        Kind_Normal = 1,
        Kind_Free = 2
    }

    public enum SectionState
    {
        ESS_None = 0,
        ESS_StartSend = 1,
        ESS_StartRecv = 2,
        ESS_StopSend = 3,
        ESS_StopRecv = 4,
    }
    public enum PrizeState
    {
        EP_None = 0,
        EP_FireLight = 1,
        EP_ShowBall = 2,
        EP_FlyBall = 3,
        EP_HideBall = 4,
        EP_JumpNum = 5,
        EP_ShowFree = 6,
        EP_FreeGameWord = 7,
    }

    /// <summary>
    /// ESLOT_TOTAL is an ordinary member with value 4, followed by ESLOT_END at 5, so it does not
    /// give the number of stages.
    /// </summary>
    public enum SlotStage
    {
        ESLOT_IDLE = 0,             // out game
        ESLOT_START = 1,            // send
        ESLOT_RUNNING = 2,          // recv, rolling
        ESLOT_GOAL = 3,             // idle
        ESLOT_TOTAL = 4,
        ESLOT_END = 5,              //WAITCLEAR
    }

    /// <summary>
    /// Self_FlyToBoss has one entry per wheel, nine in a 3 by 3 grid: x is -340, -456 or -573 and z
    /// is 0, 110 or 220. For example, entry 4 is (-456, 0, 110).
    /// </summary>
    public const int MAX_WHEEL = 9; // 滚輪數量

    /// <summary>
    /// Equals the length of WheelMatName, indices 0–10. PrizePICName has twelve entries with index
    /// 0 blank, so it lines up with the P_ constants 0–11; for example, P_FreeGame (10) picks its
    /// eleventh entry.
    /// </summary>
    public const int MAX_Mat_WHEEL = 11;// 輪板上圖樣數量

    /// <summary>
    /// Sizes the three arrays in rMythRankData, and Other_FlyToBoss also has six entries.
    /// </summary>
    public const int MAX_PLAYER = 6; // 玩家上限數

    public const int MIN_BET_MONEY = 200; // 要求最少下注金額

    //獎項種類
    public const int P_None = 0;
    public const int P_Pottery = 1;
    public const int P_Scepter = 2;
    public const int P_Pegasus = 3;
    public const int P_PB = 4;
    public const int P_Venus = 5;
    public const int P_TS = 6;
    public const int P_Zeus = 7;
    public const int P_Athena = 8;
    public const int P_Apollo = 9;
    public const int P_FreeGame = 10;
    public const int P_Temple = 11;

    //Boss種類
    public const int BossKind_Max = 7;
    public const int BossKind_None = 0;
    public const int BossKind_1 = 1;
    public const int BossKind_2 = 2;
    public const int BossKind_3 = 3;
    public const int BossKind_4 = 4;
    public const int BossKind_5 = 5;
    public const int BossKind_6 = 6;
    public const int BossKind_7 = 7;

    public static string[] WheelMatName =	// 滾輪圖樣名稱
        { "Myth_W_01","Myth_W_02","Myth_W_03","Myth_W_04","Myth_W_05",
        "Myth_W_06","Myth_W_07","Myth_W_08","Myth_W_09","Myth_W_10","Myth_W_11"};


    // Main Send ErrorTable---------------------------------------------
    
    public static string[] Start_Error = {	"",	
		                                "60064",
		                                "60009",
		                                "60001",
		                                "60065",
		                                "60066",
		                                "60067",
		                                "60068",
		                                "60070",
		                                "60071",
		                                "60072",
		                                "60073",
		                                "60074" 	};
    
    /// <summary>
    /// Start_Error has 13 entries, this table 9 and Leave_Error 7, each with a blank slot 0. An
    /// index that is valid for Start_Error can therefore fall outside this table or Leave_Error.
    /// </summary>
    public static string[] Stop_Error = { "",
		                                "60064",
		                                "60009",
		                                "60065",
		                                "60066",
		                                "60067",
		                                "60068",
		                                "60071",
		                                "60075" 	};

    public static string[] Leave_Error = { "",
													"60064",
													"60065",
													"60066",
													"60067",
													"60068",
													"60069"	};

    //---------------------------------------------------------
    //飞往BOSS位置
    public static Vector3[] Self_FlyToBoss = {
        new Vector3(-340f,000f,000f),
        new Vector3(-456f,000f,000f),
        new Vector3(-573f,000f,000f),
        new Vector3(-340f,000f,110f),
        new Vector3(-456f,000f,110f),
        new Vector3(-573f,000f,110f),
        new Vector3(-340f,000f,220f),
        new Vector3(-456f,000f,220f),
        new Vector3(-573f,000f,220f)
    };
    //飞往BOSS位置_TEMPLE
    public static Vector3[] Other_FlyToBoss = {
        new Vector3(000f,000f,000f),
        new Vector3(000f,-200f,000f),
        new Vector3(175f,-118f,000f),
        new Vector3(-175f,-118f,000f),
        new Vector3(175f,060f,000f),
        new Vector3(-175f,060f,000f)
    };

    public static string[] PrizePICName = { "","50502","50503","50504","50505","50506",
                                                "50507","50508","50509","50510","50518","50511"};

    //飞球时间
    public const float SelfFlyBallTime = 0.55f;
    public const float OtherFlyBallTime = 0.2f;
    public const float CoinJumpTime = 0.8f;
    //等待结算时间
    public const float DelagCoinTime = 1.5f;
    public const float PrizeLightDelag = 0.1f;
    public const float LightBallDelag = 0.25f;
    public const float FreeGameDelag = 1.0f;
    public const float FreeGameWordShowTime = 0.3f;
    public const float BossDieDelag = 0.5f;

    //排名界面显示时间
    public const float RankShowTime = 7f;
    public const float BossShowTime = 2.5f;
    public const float BossHitTime = 1.5f;
    public const float BossDieTime = 2.0f;
    //---------------------------------------------------------
}
//每个奖项需要的数据
public struct rMythLottery
{
    //赢得什么奖品
    public byte PrizeKind;
    //赢得奖品对应的BossID
    public byte PrizeNum;
    //赢得的天殿玉桑子
    public byte TempleOne;
    public byte TempleTwo;
    //倍数
    public int Rate;
    //样式列表
    public byte[] Lottery;

    /// <summary>
    /// Calling this constructor, whatever the bool, allocates Lottery with MAX_WHEEL (9) slots. By
    /// contrast, default(rMythLottery), an array element or a field of this type has Lottery set to
    /// null, so such a value needs this constructor before Lottery is indexed.
    /// </summary>
    public rMythLottery(bool aBool)
    {
        PrizeKind = 0;
        PrizeNum = 0;
        TempleOne = 0;
        TempleTwo = 0;
        Rate = 0;
        Lottery = new byte[Const_Myth.MAX_WHEEL];
    }
}
//Boss添增的属性
public struct rMythBoss
{
    public byte Kind;
    public int HPTotal;
    public int HPNow;
    /// <summary>
    /// Only Kind is set here; both hit point values start at 0 until they are filled in.
    /// </summary>
    public rMythBoss(byte vKind)
    {
        Kind = vKind;
        HPTotal = 0;
        HPNow = 0;
    }
}

//单次游戏的排名信息
public struct rMythRankData
{
    //BOSS种类及血值
    public byte BossKind;
    public int BossHP;
    //排名列表
    public byte[] RankList;
    //最后一击
    public byte LastHit;
    //额外获得
    public int[] ExtraCoin;
    //最终总分
    public int[] TotalScore;
    /// <summary>
    /// As with rMythLottery, only this constructor allocates the arrays. They are reference arrays
    /// inside a struct, so assigning one rMythRankData to another copies the references, and both
    /// copies then write into the same RankList, ExtraCoin and TotalScore.
    /// </summary>
    public rMythRankData(bool vBool)
    {
        BossKind = 0;
        BossHP = 0;
        RankList = new byte[Const_Myth.MAX_PLAYER];
        LastHit = 0;
        ExtraCoin = new int[Const_Myth.MAX_PLAYER];
        TotalScore = new int[Const_Myth.MAX_PLAYER];
    }
}
