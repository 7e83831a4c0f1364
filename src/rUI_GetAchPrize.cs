/// <summary>
/// Box of an achievement's prize (eUI.GetAchPrize): the achievement, its progress and its prizes.
/// </summary>
public struct rUI_GetAchPrize
{
    public ushort AchID;
    public uint NowValue;
    public uint TotalValue;
    public rAchievement_Prize[] Prize;
    public bool IsEffect;

    public rUI_GetAchPrize(ushort vAchID, uint vNowValue, uint vTotalValue, rAchievement_Prize[] vPrize, bool vIsEffect)
    {
        this.AchID = vAchID;
        this.NowValue = vNowValue;
        this.TotalValue = vTotalValue;
        this.Prize = vPrize;
        this.IsEffect = vIsEffect;
    }
}
