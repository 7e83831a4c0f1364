/// <summary>
/// Constants for the ocean slot game: fish link states, symbol kinds 1 to 9, layout offsets, line
/// counts, animation and UI path names, message strings, and the SlotStage enum listing the steps a
/// spin passes through. Everything here is const or an enum member, so every value is fixed at
/// compile time and shared by all code that reads it.
/// </summary>
public static class Const_Ocean
{
    /// <summary>
    /// Fish link state: 0 is idle, 1 is linked.
    /// </summary>
    public const int Fish_Idle = 0;
    public const int Fish_Link = 1;


    /// <summary>
    /// Symbol kinds start at 1 with the wild; no kind uses 0.
    /// </summary>
    public const int OC_PicKind_Wild = 1;            //福龙
    public const int OC_PicKind_Mermaid = 2;         //梦人鱼
    public const int OC_PicKind_Shark = 3;           //鲨鱼
    public const int OC_PicKind_Dolphin = 4;         //海豚
    public const int OC_PicKind_Hippocampal = 5;     //海马
    public const int OC_PicKind_SeaTurtle = 6;       //海龟
    public const int OC_PicKind_Jellyfish = 7;       //水母
    public const int OC_PicKind_Clownfish = 8;       //小丑
    public const int OC_PicKind_starfish = 9;        //海星

    public const float HideFish_Y = 300f;
    public const float HideFish_OffSet = 150f;

    public const string Twirl_Name = "Panel_Twirl";
    public const string BoxSpriteName = "database_";

    /// <summary>
    /// Stored as a byte, so this maximum can never exceed 255.
    /// </summary>
    public const byte MaxFishCnt = 20;               //最大鱼数量
    public const int MaxLine = 9;                   //連線數
    public const int SingleMoney = 1;               //單線費用
    public const string GPipeAnimName = "OC_GoodPipe";

    public const string BPipeAnimName = "Take 002";

    /// <summary>
    /// Scene hierarchy paths ending in '/', so appending a child name gives a deeper path.
    /// </summary>
    public const string Path_PlOC_Slot = "Panel_OceanSlot/SlotContainer/";
    public const string Path_PlOC_Info = "Panel_OceanSlot/InfoContainer/";
    public const string Path_ItemSlot = "Item_OceanSlot/";

    /// <summary>
    /// Format string with four placeholders {0} to {3}; string.Format needs at least four arguments
    /// for it, or it throws FormatException.
    /// </summary>
    public const string DoInToMsg = "BonusCnt : {0} GameMode : {1} BetMultiple : {2} Cycle : {3}";

    public const string Str001 = "海洋彩金";
    public const string Str002 = "Bonus＊";
    public const string Str003 = "Not Enter Slot";
    /// <summary>
    /// Starts with two line breaks and a bracketed six-digit hex color code before the text.
    /// </summary>
    public const string Str004 = "\n\n[FFFF00]金幣可兌換代幣不足";
    public const string Str005 = "商城";
    public const string Str006 = "請先停止自動轉";
    public const string Str007 = "停止運轉才可離開";
    public const string Str008 = "";
    public const string Str009 = "";
    public const string Str010 = "";
    public const string Str011 = "";

    public const string Str012 = "";
    public const string Str013 = "";
    public const string Str014 = "";
    public const string Str015 = "";
    public const string Str016 = "";
    public const string Str017 = "";
    public const string Str018 = "";
    public const string Str019 = "";
    public const string Str020 = "";
    public const string Str021 = "";
    public const string Str022 = "";


    public const string Str023 = "";
    public const string Str024 = "";
    public const string Str025 = "";
    public const string Str026 = "";
    public const string Str027 = "";
    public const string Str028 = "";
    public const string Str029 = "";
    public const string Str030 = "";

    /// <summary>
    /// Members take implicit values from 0 (Ocean_None) upward, so inserting one in the middle
    /// shifts every later value, and any stored or transmitted stage number would then name a
    /// different stage.
    /// </summary>
    public enum SlotStage
    {
        Ocean_None,
        Ocean_IDLE,
        Ocean_START,
        Ocean_WaitStart,           //等待开始
        Ocean_Paradice,            //补充鱼骰子缸
        Ocean_Pipe,                //进入海底隧道
        Ocean_RUNNING,             //转轮转动中
        Ocean_GOAL,                //转轮进入外埠开始抓鱼
        Ocean_TWIRL,               //转轮转动活动
        Ocean_LINK,                //鱼旋转完后的动作
        Ocean_ChanceEff,           //海王三叉戟特效
        Ocean_ChanceEnd,           //海王三叉戟特效结束
        Ocean_WaitChoose,          //等待宝箱选择结果
        Ocean_WaitPrize,           //等待图上的彩金演出完毕
        Ocean_RcvPrize,            //收到宝箱彩金
        Ocean_END,                 //游戏结束
        Ocean_WaitBonus,           //等待拉霸
        Ocean_Rush,                //Rush时动作
        Ocena_RushFail,            //Rush时停止
        OCean_BonusEff,            //收到拉霸结果演出
        Ocean_RcvBonus,            //收到的拉霸资讯

        Ocean_DelayByAnim,         //沉默等待动画收尾
        Ocean_DelayByTime,         //沉默等待时间
        Ocean_Keep,                //没有抓到鱼继续转
        Ocean_Stop                 //停止不动作
    }
}
