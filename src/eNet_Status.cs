/// <summary>
/// Net states as the sky son slot names them; TNetMgr.Status is an int, so these are int
/// constants, and the ready state is TNetStatus.Normal.
/// </summary>
public static class eNet_Status
{
    public const int eNet_Assess = TNetStatus.Normal;
}
