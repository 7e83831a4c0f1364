/// <summary>
/// Hula jackpot kinds as TJPMgr passes them to OHulaSlot.SetPrize: 17 to 20 index HulaPrize 0 to 3.
/// </summary>
public enum eLotteryKind
{
    ErLotteryMegaHuly = 17,
    ErLotteryMiniHuly1 = 18,
    ErLotteryMiniHuly2 = 19,
    ErLotteryMiniHuly3 = 20,
}
