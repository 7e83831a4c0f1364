/// <summary>
/// TBasketballAutoStop adds nothing to TBaseSlotAutoStop, and Const_Basketball only holds the
/// basketball game's counts and the names of its audio and animation clips.
/// </summary>
public class TBasketballAutoStop : TBaseSlotAutoStop
{
    public TBasketballAutoStop()
    {

    }
}


public class Const_Basketball
{
    public Const_Basketball()
    {

    }

    public static int ReslutCount = 6;
    public static int PrizeCount = 26;
    public static int BonusIndex = 30;

    public static string[] AudioName = { "Background2", "Basketball01", "Basketball02", "Lose", "Switch", "UpdateMoney", "Win", "Bet" };

    /// <summary>
    /// Six names each, the same number as ReslutCount.
    /// </summary>
    public static string[] WinAniName = { "BB03_1_A1", "BB03_1_A2", "BB03_1_A3", "BB03_1_A4", "BB03_1_A5", "BB03_1_A6" };
    public static string[] EndAniName = { "BB03_2_A1", "BB03_2_A2", "BB03_2_A3", "BB03_2_A4", "BB03_2_A5", "BB03_2_A6" };
    public static string[] ReplayName = { "BB03_3_A1", "BB03_3_A2", "BB03_3_A3", "BB03_3_A4" };
    public static string[] BonusAniName = { "BB03_4_A1" };
}
