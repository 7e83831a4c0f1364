/// <summary>
/// Sub numbers of group 248; claiming an achievement's reward is answered on 248/2.
/// </summary>
public enum eNetCSMDSub
{
    OuterUpdateAgtAchievementData = 2,
}
