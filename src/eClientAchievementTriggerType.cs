/// <summary>
/// Triggers handed to TAchievementMgr.CheckReachAchievement; nothing fixes them, numbered from 0.
/// </summary>
public enum eClientAchievementTriggerType
{
    UseCards = 0,
}
