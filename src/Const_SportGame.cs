using UnityEngine;

/// <summary>
/// Constants of the sport bets. The screen has four tables (three bet sheets and the score sheet,
/// Table0..Table3) and six tab objects (Item0..Item5, Item5 the saved bets); the score sheet has one
/// button per league (eBallKind, five); a match row has one bet item per play kind (1..4). Tables
/// that leave are moved off screen as the other screens do. Nothing fixes the odds refresh time,
/// the rule text id or the error texts.
/// </summary>
public static class Const_SportGame
{
    public const int SheetCount = 4;
    public const int Max_SheetCount = 6;
    public const int ScoreTableCount = 5;
    public const int ItemCount = 4;

    public const float UpdateRateTime = 30f;      // 賠率更新秒數
    public const int RuleStringIndex = 0;

    public static readonly Vector3 TableMovePos = new Vector3(2000f, 0f, 0f);
    public static readonly Vector3 TableCenterPos = Vector3.zero;

    /// <summary>
    /// Bubble of a match that takes no bets, by the match's status (eBetStatusKind; 0 is open).
    /// </summary>
    public static readonly string[] BetError = { "", "已停止下注", "比賽已開始", "比賽已結束" };

    /// <summary>
    /// Bubble of a refused bet, by the reply's error byte (0 is success).
    /// </summary>
    public static readonly string[] BuyError = { "", "下注失敗", "已停止下注", "金額不足", "超過下注上限" };
}
