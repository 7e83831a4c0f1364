/// <summary>
/// Network constants: the names of TNetMgr.Status (TNetStatus) for the debug overlay, indexed by the
/// status (0 the closed socket).
/// </summary>
public static class Const_Net
{
    public static readonly string[] NETSTATUS =
    {
        "Close",
        "Normal",
        "LoginWait",
        "Connect",
        "OrderWait",
        "TimeOut",
    };
}
