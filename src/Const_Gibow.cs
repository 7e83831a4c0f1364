/*
 * Holds the Gibow slot's prize item ID tables and its own game-mode and stage enums, which are
 * separate types from the same-named enums in Const_Fruit.
 */
using System;
using UnityEngine;

//enum(拉霸輪軸之枚舉)
public static class Const_Gibow
{
  //Array ____________________________________________________________________

  //獎圖對應的ID
  public static String[] mGibowRrizeItemName = new String[]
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
      "50023",
      "50024",
      "50025",
      "50026",
      "50027",
      "50028",
      "50029",
    };

  /// <summary>
  /// Splits the IDs into three groups, each with an empty slot at index 0: 50012 to 50024, 50025 to
  /// 50029, and 50030 to 50039. The first two groups together hold the same entries as
  /// mGibowRrizeItemName.
  /// </summary>
  public static String[][] mPrizeItemName = new String[3][]{
    new String[]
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
      "50023",
      "50024",

    },
    new String[]
    { 
      "", 
      "50025",
      "50026",
      "50027",
      "50028",
      "50029",
    },
    new String[]
    { 
      "", 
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
    },
  };

  //遊戲模式
  public enum SlotGameKind
  {
    /// <summary>
    /// FGMKind_Rush is 3 here but 2 in Const_Fruit.SlotGameKind, so the integer values of the two
    /// enums do not line up.
    /// </summary>
    FGMKind_NormalGame,   //一般遊戲
    FGMKind_Special,      //特色
    FGMKind_SuperSB,      //超級SB
    FGMKind_Rush,         //搶轉
  };

  //拉霸機狀態
  public enum SlotStage
  {
    /// <summary>
    /// IDLE is pinned to 0 and the rest count up from it, so ESLOT_II_END is 4.
    /// </summary>
    ESLOT_II_IDLE = 0,      //閒置狀態
    ESLOT_II_START,         //開始狀態，可開始等待輪帶旋轉
    ESLOT_II_RUNNING,       //輪轉中
    ESLOT_II_GOAL,          //輪設置順序帶停止
    ESLOT_II_END            //結束
  };
};
