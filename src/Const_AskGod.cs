/*
 * Holds static lookup tables: animation clip names, audio names, label and money strings that line
 * up by index, and award positions stored as Unity Vector3 values. Every member is a public static
 * field without readonly, so any code can change an entry or replace a whole table at runtime. The
 * public constructor keeps no instance state, and all data is reached through the class name.
 */
using UnityEngine;

public class Const_AskGod
{
    public Const_AskGod() { }

    /// <summary>
    /// ReslutCount is 7, the length of WinAniName, RePlayAniName and EndAniName, so an index from 0
    /// to ReslutCount - 1 stays inside all three arrays.
    /// </summary>
    public static int ReslutCount = 7;
    public static int PrizeCount = 26;
    public static int BonusIndex = 30;

    /// <summary>
    /// The three seven-entry name arrays must stay the same length as ReslutCount; if one array
    /// grows alone, a loop bounded by ReslutCount reaches only part of it.
    /// </summary>
    public static string[] WinAniName = new string[7] { "UID_A02_A11"
                                                      , "UID_A02_A12"
                                                      , "UID_A02_A13"
                                                      , "UID_A02_A14"
                                                      , "UID_A02_A15"
                                                      , "UID_A02_A16"
                                                      , "UID_A02_A17"};

    public static string[] RePlayAniName = new string[7] { "UID_A02_A21"
                                                         , "UID_A02_A22"
                                                         , "UID_A02_A23"
                                                         , "UID_A02_A24"
                                                         , "UID_A02_A25"
                                                         , "UID_A02_A26"
                                                         , "UID_A02_A27"};

    public static string[] EndAniName = new string[7] { "UID_A02_A1"
                                                      , "UID_A02_A2"
                                                      , "UID_A02_A3"
                                                      , "UID_A02_A4"
                                                      , "UID_A02_A5"
                                                      , "UID_A02_A6"
                                                      , "UID_A02_A7"};
    //獎金
    public static string[] BonusAniName = new string[4] { "UID_A02_A31"
                                                        , "UID_A02_A32"
                                                        , "UID_A02_A33"
                                                        , "UID_A02_A34" };

    /// <summary>
    /// TestName and TestMoney both have 16 entries and line up by index. At indices 0 and 14,
    /// TestName holds a heading that ends in a colon, and TestMoney holds "0".
    /// </summary>
    public static string[] TestName = new string[16]{"[f5ff84]聖筊幸運獎:"
                                                   , "[FFF000]一元復始", "[FFF000]二全其美", "[FFF000]三陽開泰", "[FFF000]四四如意"
                                                   , "[FFF000]五福臨門", "[FFF000]六六大順", "[FFF000]七巧玲瓏", "[FFF000]八仙報喜"
                                                   , "[FFF000]九轉功成", "[FFF000]十全十美", "[FFF000]百花齊放", "[FFF000]千事吉祥"
                                                   , "[FFF000]萬事如意", "[f5ff84]立筊幸運獎:", "[FA8C1C]一路發財"};

    /// <summary>
    /// The amounts are strings, and every entry except index 15 starts with a bracketed prefix, so
    /// the prefix has to be removed before an amount can be parsed as a number.
    /// </summary>
    public static string[] TestMoney = new string[16]{"0"
                                                    ,"[FFFFFF]168", "[FFFFFF]666", "[FFFFFF]888", "[FFFFFF]1000"
                                                    ,"[FFFFFF]3000", "[FFFFFF]5000", "[FFFFFF]6666", "[FFFFFF]8888"
                                                    ,"[FFFFFF]10000", "[FFFFFF]30000", "[FFFFFF]50000", "[FFFFFF]66666"
                                                    , "[FFFFFF]88888", "0", "1680000"};

    /// <summary>
    /// AudioName has eight entries, with Background1 at 0 and Start at 1; any index outside 0 to 7
    /// throws IndexOutOfRangeException.
    /// </summary>
    public static string[] AudioName = new string[8] { "Background1"
                                                       , "Start"
                                                     ,"Bua1", "Bua2","Lose", "Switch", "GetMoney", "Win"};

    /// <summary>
    /// Only index 0 differs, with y at 30. Indices 1 to 5 all hold (-5, -130, 0). Vector3 is a
    /// struct, so reading an entry gives a copy, and a change must be written back into the array.
    /// </summary>
    public static Vector3[] AwardMovePos = new Vector3[6] { new Vector3(-5.0f, 30.0f, 0.0f)
                                                            , new Vector3(-5.0f, -130.0f, 0.0f),
                                                            new Vector3(-5.0f, -130.0f, 0.0f),
                                                            new Vector3(-5.0f, -130.0f, 0.0f),
                                                            new Vector3(-5.0f, -130.0f, 0.0f),
                                                            new Vector3(-5.0f, -130.0f, 0.0f) };
}
