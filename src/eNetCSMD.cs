/// <summary>
/// Main message numbers of the achievement requests; MessageData is group 248, whose 248/2 reply (Update_EffortMark
/// kind 2) marks an achievement's reward as received.
/// </summary>
public enum eNetCSMD
{
    MessageData = 248,
}
