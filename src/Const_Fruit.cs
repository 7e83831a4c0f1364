/*
 * Defines the fruit slot's game modes, machine stages and exchange-rate count, plus a table of
 * prize item ID strings indexed from 1, with an empty slot at 0 and 23 usable entries.
 */
using System;

//enum(拉霸輪軸之枚舉)
public static class Const_Fruit
{
    public const int MAX_SLOT_ExRATE = 6;   // 換分連細檔次數量

    //_________________________________

    //遊戲模式
    public enum SlotGameKind
    {
        FGMKind_NormalGame,  //一般遊戲
        FGMKind_RT,          //紅7中獎RT
        FGMKind_Rush,        //搶轉
    };

    //拉霸機狀態
    public enum SlotStage
    {
        /// <summary>
        /// IDLE is pinned to 0 and the rest count up from it, so END is 4; inserting a member
        /// shifts every value after it.
        /// </summary>
        ESLOT_IDLE = 0,      //閒置狀態
        ESLOT_START,         //開始狀態，可開始等待輪帶旋轉
        ESLOT_RUNNING,       //輪轉中
        ESLOT_GOAL,          //輪設置順序帶停止
        ESLOT_END            //結束
    };

    //_________________________________

    //獎圖對應的ID
    public static String[] mFruitRrizeItemName = new String[]
    { 
      "",
      "50012",
      "50013",
      "50014",
      "50015",
      "50016",
      "50017",
      "50018",
      "50019",
      "50020",
      "50021",
      "50022",
      "50024",

      "50023",
      "50030",
      "50031",
      "50032",
      "50033",
      "50034",
      "50035",
      "50036",
      "50037",
      "50038",
      "50039",
    };

    //_________________________________
}
