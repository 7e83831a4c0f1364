/// <summary>
/// Achievement kinds; KindMax is the number of entries of each sub kind (TAchievementMgr makes Data with 10).
/// </summary>
public enum eAchievementMainKind
{
    KindMax = 10,
}
