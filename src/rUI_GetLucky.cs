/// <summary>
/// Box of a lucky prize (eUI.GetLuck).
/// </summary>
public struct rUI_GetLucky
{
    public rAchievement_Prize[] Prize;

    public rUI_GetLucky(rAchievement_Prize[] vPrize)
    {
        this.Prize = vPrize;
    }
}
