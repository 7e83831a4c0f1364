/// <summary>
/// Net states as the mow cow slot names them (NetMgr.NetStatus.ALIVE); the ready state is
/// TNetStatus.Normal, compared with the int TNetMgr.Status.
/// </summary>
public static class NetMgr
{
    public static class NetStatus
    {
        public const int ALIVE = TNetStatus.Normal;
    }
}
