/// <summary>
/// Holds integer IDs in two groups: the ACH_ values from 0 to 14, and the MARK_ values, where each
/// MARK_GAME_ value is the lowest number of the range named in the comment above it. EffortName is
/// a separate ten-entry string table. The constants are compile-time values, but EffortName is a
/// mutable static array that any code can change.
/// </summary>
public static class Const_Achievement
{
    /// <summary>
    /// ACH_NONE is zero, the default value of an int, so an achievement field that was never set
    /// reads as ACH_NONE.
    /// </summary>
    public const int ACH_NONE = 0;

    /// <summary>
    /// The ACH_ values run without gaps from 1 to 14.
    /// </summary>
    public const int ACH_DIAMOND = 1;
    public const int ACH_HERO = 2;
    public const int ACH_GIBOW = 3;
    public const int ACH_FRUIT = 4;
    public const int ACH_BJ = 5;
    public const int ACH_BCT = 6;
    public const int ACH_SICBO = 7;
    public const int ACH_OCEAN = 8;
    public const int ACH_NIUNIU = 9;
    public const int ACH_TS = 10;
    public const int ACH_FLOWER = 11;
    public const int ACH_MYTH = 12;
    public const int ACH_TREASURE = 13;
    public const int ACH_HULA = 14;

    //情報激爆(31~60)
    public const int MARK_HERO_01 = 43;
    /// <summary>
    /// MARK_HERO_01 to MARK_HERO_04 are 43, 47, 48 and 49, so they are not contiguous; refer to
    /// each one by name rather than computing it from another.
    /// </summary>
    public const int MARK_HERO_02 = 47;
    public const int MARK_HERO_03 = 48;
    public const int MARK_HERO_04 = 49;
    /// <summary>
    /// MARK_GAME_HERO is 31, the start of the 31 to 60 range, and it lies below the MARK_HERO_
    /// values declared above it.
    /// </summary>
    public const int MARK_GAME_HERO = 31;

    //中華(61~90)

    public const int MARK_GAME_GIBOW = 61;

    //水果(91~120)
    public const int MARK_GAME_FRUIT = 91;

    //21點(121~150)
    public const int MARK_GAME_BJ = 121;

    //百家(151~180)
    public const int MARK_GAME_BCT = 151;

    //骰寶(181~210)
    public const int MARK_GAME_SICBO = 181;

    //妞妞(211~240)
    public const int MARK_GAME_NIUNIU = 211;

    /// <summary>
    /// This array has a fixed length of 10, so only indices 0 to 9 are valid. A larger index throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static string[] EffortName = new string[10] { ""
                                                       ,"鑽石成就"
                                                       ,"中華成就"
                                                       ,"激爆成就"
                                                       ,"水果成就"
                                                       ,"21點成就"
                                                       ,"百家成就"
                                                       ,"骰寶成就"
                                                       ,"海洋成就"
                                                       ,"妞妞成就" };
}
