/// <summary>
/// Sale state of a market row (rMarket.StatusKind): closed, open, open within OpenTime..CloseTime.
/// </summary>
public enum eRewardStatusKind
{
    eRewardStatus_Off = 0,
    eRewardStatus_On = 1,
    eRewardStatus_Period = 2,
}
