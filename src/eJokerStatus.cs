/// <summary>
/// _NULL is an alias of NONE at zero; BET through BALANCE run from one to six.
/// </summary>
public enum eJokerStatus
{
    NONE = 0,
    BET,
    STARTUP,
    STOPDOWN1,
    STOPDOWN2,
    STOPDOWN3,
    BALANCE,
    _NULL = NONE
}
