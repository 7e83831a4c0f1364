/// <summary>
/// TNetMgr.Status as the Hula slot reads it: Idle is TNetStatus.Normal, no request waiting.
/// </summary>
public enum SocketStatus
{
    Idle = TNetStatus.Normal,
}
