/// <summary>
/// Net states under the names the slot controllers use; each is the ready state
/// TNetStatus.Normal, compared with the int TNetMgr.Status.
/// </summary>
public static class eNetStatus
{
    public const int CONNECTED = TNetStatus.Normal;
    public const int Connected = TNetStatus.Normal;
    public const int DEAL = TNetStatus.Normal;
    public const int Liveing = TNetStatus.Normal;
    public const int LoginOK = TNetStatus.Normal;
    public const int ON = TNetStatus.Normal;
}
