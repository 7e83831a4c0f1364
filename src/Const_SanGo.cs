/// <summary>
/// Constants of the SanGo slot. The grid has 15 cells (five reels of three; the stop reply carries
/// one picture per cell and OSanGoSlot copies 15 link marks), pictures are eSanGoPrize (11 kinds, 10
/// the wild), the bonus 1 stage shoots 5 arrows (OUISanGoSlotBonus1's default). The lines follow the
/// 9 lines of the ocean slot (Const_Ocean.MaxLine), each as the cell of reel 0..4, cells numbered
/// reel by reel from the top (cell = reel * 3 + row). A spin costs BetMoney[multiple] per line;
/// the two bet buttons give multiples 1 and 2.
/// </summary>
public static class Const_SanGo
{
    public const byte _MAX_WHEEL = 15;          // 格數
    public const byte _MAX_LINE = 9;            // 連線數
    public const byte _MAX_Kind = 11;           // 圖案種類數 (eSanGoPrize)
    public const byte _MAX_BONUS1ARROW = 5;     // Bonus1 箭數

    public static readonly int[] BetMoney = { 0, 1, 2 };

    /// <summary>
    /// [line, reel]: the cell that the line passes on each reel.
    /// </summary>
    public static readonly byte[,] SangoWheel =
    {
        { 1, 4, 7, 10, 13 },    // 中
        { 0, 3, 6, 9, 12 },     // 上
        { 2, 5, 8, 11, 14 },    // 下
        { 0, 4, 8, 10, 12 },    // V
        { 2, 4, 6, 10, 14 },    // 倒 V
        { 0, 3, 7, 11, 14 },
        { 2, 5, 7, 9, 12 },
        { 1, 5, 8, 11, 13 },
        { 1, 3, 6, 9, 13 },
    };

    /// <summary>
    /// Names of the prize-record kinds 1..4 (TSlotMgr): the three bonuses, and the string id of the
    /// fourth.
    /// </summary>
    public static readonly string[] GetSanGoPrizeName = { "", "Bonus1", "Bonus2", "Bonus3", "0" };

    /// <summary>
    /// String ids of the stop errors, as the myth slot's Stop_Error (index 0, no error, is empty).
    /// </summary>
    public static readonly string[] ErrorString = { "", "60064", "60009", "60065", "60066", "60067", "60068", "60071", "60075" };

    /// <summary>
    /// Bonus 1's state for the debug overlay: finished, running.
    /// </summary>
    public static readonly string[] DebugString = { "結束", "運行中" };

    /// <summary>
    /// Sprites of bonus 1's prizes 2..7.
    /// </summary>
    public static readonly string[] BonusOnePrize = { "", "", "BonusOnePrize_02", "BonusOnePrize_03", "BonusOnePrize_04", "BonusOnePrize_05", "BonusOnePrize_06", "BonusOnePrize_07" };

    /// <summary>
    /// Ranges (x min, x max, y min, y max) in which bonus 3's target moves, two kinds; the fixed
    /// lottery spot (-29.8, 100) lies in both.
    /// </summary>
    public static readonly float[][] TargetPosition =
    {
        new float[] { -200f, 140f, 0f, 200f },
        new float[] { -100f, 40f, 60f, 140f },
    };
}
