/// <summary>
/// Kinds of the activities' games (rActivity.GameKind) that OUIActivityInfo and OUIVPPoint switch on
/// together with Const_Lottery's kinds, so the two share one number range. Nothing fixes the
/// values; both are numbered from 0 in the order the code first uses them (ShowOnly 0: no enter
/// button).
/// </summary>
public static class eLobbyGameKind
{
    public const int ShowOnly = 0;
    public const int RegisterGame = 1;
    public const int Carreer = 2;
    public const int TeacherAct = 3;
    public const int Selection = 4;
    public const int Rank = 5;
    public const int MyMythSpiritUpdate = 6;
    public const int LotteryBT = 7;
    public const int MoonDish = 8;
    public const int ActCGame = 21;
    public const int FindCoupon = 22;
    public const int ActScoreMarket = 23;
    public const int MatchJLC = 24;
}
