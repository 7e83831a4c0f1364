/// <summary>
/// Values of TNetMgr.Status. Normal is 1 (the slots test Status != 1 before auto play) and TimeOut
/// is 5 (a kicked or dropped line is closed with status 5); 0 is a closed socket before a new
/// connect.
/// </summary>
public class TNetStatus
{
    public const int Normal = 1;
    public const int LoginWait = 2;
    public const int Connet = 3;
    public const int OrderWait = 4;
    public const int TimeOut = 5;
}
