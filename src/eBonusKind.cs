/// <summary>
/// South slot bonus kinds: BB and RB as the record shows them (1 and 2), J the jackpot kind that
/// TJPMgr passes to SetPrize (24).
/// </summary>
public enum eBonusKind
{
    BB = 1,
    RB = 2,
    J = 24,
}
