/// <summary>
/// Achievement prize box (eUI.GetAchPrize): progress NowValue of TotalValue and the prizes.
/// </summary>
public struct rUI_GetAchPrize
{
    public ushort AchID;                // 成就ID
    public uint NowValue;               // 目前值
    public uint TotalValue;             // 目標值
    public rAchievement_Prize[] Prize;  // 獎品
    public bool IsEffect;               // 播放特效

    public rUI_GetAchPrize(ushort vAchID, uint vNowValue, uint vTotalValue, rAchievement_Prize[] vPrize, bool vIsEffect)
    {
        AchID = vAchID;
        NowValue = vNowValue;
        TotalValue = vTotalValue;
        Prize = vPrize;
        IsEffect = vIsEffect;
    }
}
