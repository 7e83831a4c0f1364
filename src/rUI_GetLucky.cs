/// <summary>
/// Lucky prize box (eUI.GetLuck); the first prize's model is shown.
/// </summary>
public struct rUI_GetLucky
{
    public rAchievement_Prize[] Prize;  // 獎品

    public rUI_GetLucky(rAchievement_Prize[] vPrize)
    {
        Prize = vPrize;
    }
}
