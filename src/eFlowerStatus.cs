/// <summary>
/// SHOW and SELLECT_MAX are aliases of NONE, so all three have the value zero.
/// </summary>
public enum eFlowerStatus
{
    NONE = 0,
    BET,
    STARTUP,
    STOPDOWN1,
    STOPDOWN2,
    STOPDOWN3,
    BALANCE,
    SHOW = NONE,
    SELLECT_MAX = NONE
}
