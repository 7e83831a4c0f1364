/*
 * Holds fixed lookup tables for a three-reel flower slot: paylines, bonus counts, lit-lamp
 * positions, material names and, for each reel position, a picture name, symbol kind and rotation.
 * Most tables keep index 0 as an empty or all-zero placeholder, so callers can index reels from 1
 * to MAX_BAR and positions from 1 to MAX_BARPIC directly. FLOWERLINE lists five lines after its
 * placeholder row, and each line fills columns 1 to 3. Each line takes one cell from each of the
 * groups 1-3, 4-6 and 7-9. The first three lines use the same offset in every group, while the
 * last two step through offsets 1,2,3 and 3,2,1.
 */
using System;
using UnityEngine;

public class Const_Flower
{
    //Atom _____________________________________________________________________
    
    //Max_
    public static int MAX_BAR = 3;
    /// <summary>
    /// Matches the 21 filled positions per reel row of FLOWERBARLIST, whose second dimension is 22
    /// so that index 0 can stay a placeholder; MAX_BAR likewise matches its three filled rows 1 to
    /// 3. Changing either count without resizing that table would put the two out of step.
    /// </summary>
    public static int MAX_BARPIC = 21;
    public static float SEC_FLICKER = 0.1f;                                     // 閃爍
    public static int MAX_CLEAR = 10;

    //Class ____________________________________________________________________
    
    //Path_short
    public static string PATH_SLOTINFO = "Panel_FlowerSlot/InfoContainer/SlotInfo";
    /// <summary>
    /// PATH_UI_F4 below extends this path and PATH_SLOTINFO starts with the same panel name, so
    /// renaming that panel means editing all three strings.
    /// </summary>
    public static string PATH_UI = "Panel_FlowerSlot/UI";
    public static string PATH_UI_F4 = "Panel_FlowerSlot/UI/F04";

    //Array ____________________________________________________________________

    public static int[,] FLOWERLINE = new int[6, 4] // Flower
    {                                               // 各個線的切分
      { 0 , 0 , 0 , 0 },                            //  ---←一開始索引值的設定
      { 0 , 1 , 4 , 7 } ,                           //  ↖
      { 0 , 2 , 5 , 8 } ,                           //   ↑
      { 0 , 3 , 6 , 9 } ,                           //  ↙
      { 0 , 1 , 5 , 9 } ,                           //   ⌍
      { 0 , 3 , 5 , 7 } ,                           //   ⌐
    };

    /// <summary>
    /// Row 0 and column 0 are zero placeholders, which leaves rows 1 and 2 with three values each
    /// in columns 1 to 3; row 2 reads 3, 12, 3. FLOWERREGUBONUS below has the same shape and
    /// differs only in column 3, which holds 4 instead of 3.
    /// </summary>
    public static int[,] FLOWERBIGBONUS = new int[3, 4] // Flower
    {                                         // 各個線水果出現的數量
      { 0 , 0 , 0 , 0 } ,                     //  ---←一開始索引值的設定
      { 0 , 3 , 3 , 3 } ,
      { 0 , 3 , 12 , 3 }
    };
    /// <summary>
    /// Uses the same layout as FLOWERBIGBONUS: index it with row 1 or 2 and column 1 to 3. For
    /// example, [2,2] gives 12 in both tables, while [2,3] gives 4 here and 3 there.
    /// </summary>
    public static int[,] FLOWERREGUBONUS = new int[3, 4] // Flower
    {                                         // 各個線水果出現的數量
      { 0 , 0 , 0 , 0 } ,                     //  ---←一開始索引值的設定
      { 0 , 3 , 3 , 4 } ,
      { 0 , 3 , 12 , 4 }
    };

    /// <summary>
    /// Every value in these three arrays lies between 1 and 21, the same range as the reel
    /// positions in FLOWERBARLIST. Unlike the placeholder tables, they start at index 0 and hold
    /// six, five and five entries.
    /// </summary>
    public static int[] FLOWERJCAINBARI = new int[6] { 1, 5, 10, 13, 17, 19 };  // 購買後原燈亮的變數
    public static int[] FLOWERJCAINBARII = new int[5] { 5, 9, 14, 17, 21 };     // 購買後原燈亮的變數
    public static int[] FLOWERJCAINBARIII = new int[5] { 1, 6, 10, 14, 18 };     // 購買後原燈亮的變數

    /// <summary>
    /// Holds nine values at indexes 0 to 8; unlike most tables here, it has no empty slot at index
    /// 0.
    /// </summary>
    public static float[] mLEDPlayTime = new float[] { 2.5f, 2.5f, 2.5f, 2.0f, 2.5f, 5.0f, 1.5f, 4.0f, 6.5f };
    /// <summary>
    /// The size is written as 14+1 so that index 0 stays empty and indexes 1 to 14 hold names.
    /// Indexes 1 to 7 and 8 to 14 repeat the same seven base names, Flower_p_01 to Flower_p_07,
    /// with an h suffix in the first half and a b suffix in the second, so index n+7 is the b form
    /// of index n. These are the same base names FLOWERBARLIST uses for its positions.
    /// </summary>
    public static string[] FLOWERBARMAT = new string[14+1] 
    {
      "",
      "Flower_p_01h",   //   1  
      "Flower_p_02h",   //   2  
      "Flower_p_03h",   //   3  
      "Flower_p_04h",   //   4  
      "Flower_p_05h",   //   5  
      "Flower_p_06h",   //   6  
      "Flower_p_07h",   //   7  
      "Flower_p_01b",   //   8  
      "Flower_p_02b",   //   9  
      "Flower_p_03b",   //  10 
      "Flower_p_04b",   //  11 
      "Flower_p_05b",   //  12
      "Flower_p_06b",   //  13
      "Flower_p_07b",   //  14
    };
    
    /// <summary>
    /// The first index is the reel (1 to 3, with row 0 unused) and the second is the position (1 to
    /// 21, with slot 0 unused). Each picture name always pairs with one kind, for example
    /// Flower_p_04 with REPLAY and Flower_p_07 with BELL. X angles step by 360/21, about 17.1429
    /// degrees, starting from 270 at position 1 and wrapping from 355.7145 to 12.8573 at position
    /// 7. Positions 12 to 21 set Y and Z to 180, which as a rotation equals an X angle of 180 minus
    /// the listed value. So 81.4281 at position 12 stands for 98.5719, and the steps continue to
    /// about 252.857 at position 21.
    /// </summary>
    public static rFlowerAngle[,] FLOWERBARLIST = new rFlowerAngle[4,22]
    {
      {//1
         new rFlowerAngle(0, ""                  , eFlowerPic.NONE   , new Vector3(  0f, 0f, 0f)),//   0  <---------- 不可再增減，因為怒要全域就這個編號位置就是這個編號不能動

         new rFlowerAngle(1, ""                  , eFlowerPic.NONE   , new Vector3(  0f, 0f, 0f)),//   1
         new rFlowerAngle(2, ""                  , eFlowerPic.NONE   , new Vector3(  0f, 0f, 0f)),//   2
         new rFlowerAngle(3, ""                  , eFlowerPic.NONE   , new Vector3(  0f, 0f, 0f)),//   3
         new rFlowerAngle(4, ""                  , eFlowerPic.NONE   , new Vector3(  0f, 0f, 0f)),//   4
         new rFlowerAngle(5, ""                  , eFlowerPic.NONE   , new Vector3(  0f, 0f, 0f)),//   5
         new rFlowerAngle(6, ""                  , eFlowerPic.NONE   , new Vector3(  0f, 0f, 0f)),//   6

         new rFlowerAngle(7, ""                  , eFlowerPic.NONE   , new Vector3(  0f, 0f, 0f)),//   7
         new rFlowerAngle(8, ""                  , eFlowerPic.NONE   , new Vector3(  0f, 0f, 0f)),//   8
         new rFlowerAngle(9, ""                  , eFlowerPic.NONE   , new Vector3(  0f, 0f, 0f)),//   9
         new rFlowerAngle(10, ""                 , eFlowerPic.NONE   , new Vector3(  0f, 0f, 0f)),//  10
         new rFlowerAngle(11, ""                 , eFlowerPic.NONE   , new Vector3(  0f, 0f, 0f)),//  11
         new rFlowerAngle(12, ""                 , eFlowerPic.NONE   , new Vector3(  0f, 0f, 0f)),//  12
         new rFlowerAngle(13, ""                 , eFlowerPic.NONE   , new Vector3(  0f, 0f, 0f)),//  13
         new rFlowerAngle(14, ""                 , eFlowerPic.NONE   , new Vector3(  0f, 0f, 0f)),//  14
         new rFlowerAngle(15, ""                 , eFlowerPic.NONE   , new Vector3(  0f, 0f, 0f)),//  15
         new rFlowerAngle(16, ""                 , eFlowerPic.NONE   , new Vector3(  0f, 0f, 0f)),//  16
         new rFlowerAngle(17, ""                 , eFlowerPic.NONE   , new Vector3(  0f, 0f, 0f)),//  17
         new rFlowerAngle(18, ""                 , eFlowerPic.NONE   , new Vector3(  0f, 0f, 0f)),//  18
         new rFlowerAngle(19, ""                 , eFlowerPic.NONE   , new Vector3(  0f, 0f, 0f)),//  19
         new rFlowerAngle(20, ""                 , eFlowerPic.NONE   , new Vector3(  0f, 0f, 0f)),//  20
         new rFlowerAngle(21, ""                 , eFlowerPic.NONE   , new Vector3(  0f, 0f, 0f)),//  21
      },
      {//2
         new rFlowerAngle(0, ""                  , eFlowerPic.NONE   , new Vector3(  0f, 0f, 0f)),//   0  <---------- 不可再增減

         new rFlowerAngle(1, "Flower_p_04"       , eFlowerPic.REPLAY , new Vector3(270f, 0f, 0f)),//   1
         new rFlowerAngle(2, "Flower_p_03"       , eFlowerPic.TFLOWER, new Vector3(287.1429f, 0f, 0f)),//   2
         new rFlowerAngle(3, "Flower_p_02"       , eFlowerPic.MFLOWER, new Vector3(304.2858f, 0f, 0f)),//   3
         new rFlowerAngle(4, "Flower_p_01"       , eFlowerPic.DFLOWER, new Vector3(321.4287f, 0f, 0f)),//   4
         new rFlowerAngle(5, "Flower_p_04"       , eFlowerPic.REPLAY , new Vector3(338.5716f, 0f, 0f)),//   5
         new rFlowerAngle(6, "Flower_p_07"       , eFlowerPic.BELL   , new Vector3(355.7145f, 0f, 0f)),//   6

         new rFlowerAngle(7, "Flower_p_05"       , eFlowerPic.MELON  , new Vector3(12.8573f, 0f, 0f)),//  7
         new rFlowerAngle(8, "Flower_p_06"       , eFlowerPic.FLOWER , new Vector3(30.0002f, 0f, 0f)),//  8
         new rFlowerAngle(9, "Flower_p_05"       , eFlowerPic.MELON  , new Vector3(47.1431f, 0f, 0f)),//  9
         new rFlowerAngle(10, "Flower_p_04"      , eFlowerPic.REPLAY , new Vector3(64.2851f, 0f, 0f)),// 10
         new rFlowerAngle(11, "Flower_p_07"      , eFlowerPic.BELL   , new Vector3(81.4281f, 0f, 0f)),// 11

         new rFlowerAngle(12, "Flower_p_05"      , eFlowerPic.MELON  , new Vector3(81.4281f, 180f, 180f)),// 12
         new rFlowerAngle(13, "Flower_p_04"      , eFlowerPic.REPLAY , new Vector3(64.2851f, 180f, 180f)),// 13
         new rFlowerAngle(14, "Flower_p_04"      , eFlowerPic.REPLAY , new Vector3(47.1431f, 180f, 180f)),// 14
         new rFlowerAngle(15, "Flower_p_07"      , eFlowerPic.BELL   , new Vector3(30.0002f, 180f, 180f)),// 15
         new rFlowerAngle(16, "Flower_p_05"      , eFlowerPic.MELON  , new Vector3(12.8573f, 180f, 180f)),// 16

         new rFlowerAngle(17, "Flower_p_04"      , eFlowerPic.REPLAY , new Vector3(355.7145f, 180f, 180f)),// 17
         new rFlowerAngle(18, "Flower_p_06"      , eFlowerPic.FLOWER , new Vector3(338.5716f, 180f, 180f)),// 18
         new rFlowerAngle(19, "Flower_p_04"      , eFlowerPic.REPLAY , new Vector3(321.4287f, 180f, 180f)),// 19
         new rFlowerAngle(20, "Flower_p_07"      , eFlowerPic.BELL   , new Vector3(304.2858f, 180f, 180f)),// 20
         new rFlowerAngle(21, "Flower_p_05"      , eFlowerPic.MELON  , new Vector3(287.1429f, 180f, 180f)),// 21
      },
      {//3
         new rFlowerAngle(0, ""                  , eFlowerPic.NONE   , new Vector3(  0f, 0f, 0f)),//   0  <---------- 不可再增減

         new rFlowerAngle(1, "Flower_p_07"       , eFlowerPic.BELL   , new Vector3(270f, 0f, 0f)),//   1
         new rFlowerAngle(2, "Flower_p_03"       , eFlowerPic.TFLOWER, new Vector3(287.1429f, 0f, 0f)),//   2
         new rFlowerAngle(3, "Flower_p_02"       , eFlowerPic.MFLOWER, new Vector3(304.2858f, 0f, 0f)),//   3
         new rFlowerAngle(4, "Flower_p_01"       , eFlowerPic.DFLOWER, new Vector3(321.4287f, 0f, 0f)),//   4
         new rFlowerAngle(5, "Flower_p_04"       , eFlowerPic.REPLAY , new Vector3(338.5716f, 0f, 0f)),//   5
         new rFlowerAngle(6, "Flower_p_07"       , eFlowerPic.BELL   , new Vector3(355.7145f, 0f, 0f)),//   6

         new rFlowerAngle(7, "Flower_p_05"       , eFlowerPic.MELON  , new Vector3(12.8573f, 0f, 0f)),//  7
         new rFlowerAngle(8, "Flower_p_06"       , eFlowerPic.FLOWER , new Vector3(30.0002f, 0f, 0f)),//  8
         new rFlowerAngle(9, "Flower_p_04"       , eFlowerPic.REPLAY , new Vector3(47.1431f, 0f, 0f)),//  9
         new rFlowerAngle(10, "Flower_p_07"      , eFlowerPic.BELL   , new Vector3(64.2851f, 0f, 0f)),// 10
         new rFlowerAngle(11, "Flower_p_03"      , eFlowerPic.TFLOWER, new Vector3(81.4281f, 0f, 0f)),// 11

         new rFlowerAngle(12, "Flower_p_02"      , eFlowerPic.MFLOWER, new Vector3(81.4281f, 180f, 180f)),// 12
         new rFlowerAngle(13, "Flower_p_01"      , eFlowerPic.DFLOWER, new Vector3(64.2851f, 180f, 180f)),// 13
         new rFlowerAngle(14, "Flower_p_04"      , eFlowerPic.REPLAY , new Vector3(47.1431f, 180f, 180f)),// 14
         new rFlowerAngle(15, "Flower_p_07"      , eFlowerPic.BELL   , new Vector3(30.0002f, 180f, 180f)),// 15
         new rFlowerAngle(16, "Flower_p_06"      , eFlowerPic.FLOWER , new Vector3(12.8573f, 180f, 180f)),// 16

         new rFlowerAngle(17, "Flower_p_04"      , eFlowerPic.REPLAY , new Vector3(355.7145f, 180f, 180f)),// 17
         new rFlowerAngle(18, "Flower_p_07"      , eFlowerPic.BELL   , new Vector3(338.5716f, 180f, 180f)),// 18
         new rFlowerAngle(19, "Flower_p_05"      , eFlowerPic.MELON  , new Vector3(321.4287f, 180f, 180f)),// 19
         new rFlowerAngle(20, "Flower_p_06"      , eFlowerPic.FLOWER , new Vector3(304.2858f, 180f, 180f)),// 20
         new rFlowerAngle(21, "Flower_p_04"      , eFlowerPic.REPLAY , new Vector3(287.1429f, 180f, 180f)),// 21
      },
      {//4
         new rFlowerAngle(0, ""                  , eFlowerPic.NONE   , new Vector3(  0f, 0f, 0f)),//   0  <---------- 不可再增減

         new rFlowerAngle(1, "Flower_p_04"       , eFlowerPic.REPLAY , new Vector3(270f, 0f, 0f)),//   1
         new rFlowerAngle(2, "Flower_p_03"       , eFlowerPic.TFLOWER, new Vector3(287.1429f, 0f, 0f)),//   2
         new rFlowerAngle(3, "Flower_p_02"       , eFlowerPic.MFLOWER, new Vector3(304.2858f, 0f, 0f)),//   3
         new rFlowerAngle(4, "Flower_p_01"       , eFlowerPic.DFLOWER, new Vector3(321.4287f, 0f, 0f)),//   4
         new rFlowerAngle(5, "Flower_p_07"       , eFlowerPic.BELL   , new Vector3(338.5716f, 0f, 0f)),//   5
         new rFlowerAngle(6, "Flower_p_04"       , eFlowerPic.REPLAY , new Vector3(355.7145f, 0f, 0f)),//   6

         new rFlowerAngle(7, "Flower_p_05"       , eFlowerPic.MELON  , new Vector3(12.8573f, 0f, 0f)),//  7
         new rFlowerAngle(8, "Flower_p_06"       , eFlowerPic.FLOWER , new Vector3(30.0002f, 0f, 0f)),//  8
         new rFlowerAngle(9, "Flower_p_07"       , eFlowerPic.BELL   , new Vector3(47.1431f, 0f, 0f)),//  9
         new rFlowerAngle(10, "Flower_p_04"      , eFlowerPic.REPLAY , new Vector3(64.2851f, 0f, 0f)),// 10
         new rFlowerAngle(11, "Flower_p_05"      , eFlowerPic.MELON  , new Vector3(81.4281f, 0f, 0f)),// 11

         new rFlowerAngle(12, "Flower_p_06"      , eFlowerPic.FLOWER , new Vector3(81.4281f, 180f, 180f)),// 12
         new rFlowerAngle(13, "Flower_p_07"      , eFlowerPic.BELL   , new Vector3(64.2851f, 180f, 180f)),// 13
         new rFlowerAngle(14, "Flower_p_04"      , eFlowerPic.REPLAY , new Vector3(47.1431f, 180f, 180f)),// 14
         new rFlowerAngle(15, "Flower_p_05"      , eFlowerPic.MELON  , new Vector3(30.0002f, 180f, 180f)),// 15
         new rFlowerAngle(16, "Flower_p_06"      , eFlowerPic.FLOWER , new Vector3(12.8573f, 180f, 180f)),// 16

         new rFlowerAngle(17, "Flower_p_07"      , eFlowerPic.BELL   , new Vector3(355.7145f, 180f, 180f)),// 17
         new rFlowerAngle(18, "Flower_p_04"      , eFlowerPic.REPLAY , new Vector3(338.5716f, 180f, 180f)),// 18
         new rFlowerAngle(19, "Flower_p_05"      , eFlowerPic.MELON  , new Vector3(321.4287f, 180f, 180f)),// 19
         new rFlowerAngle(20, "Flower_p_06"      , eFlowerPic.FLOWER , new Vector3(304.2858f, 180f, 180f)),// 20
         new rFlowerAngle(21, "Flower_p_07"      , eFlowerPic.BELL   , new Vector3(287.1429f, 180f, 180f)),// 21
      }
    }; // 全部轉輪參數
}
