/// <summary>
/// Jackpot kind of the treasure slot, as TJPMgr passes it to SetPrize (9).
/// </summary>
public enum eTreasureKind
{
    FGMT_PROGRESSIVE_GUESSBOX = 9,
}
