/// <summary>
/// SET and AWARD are aliases of NONE at zero; BALANCE is six.
/// </summary>
public enum eSkySonStatus
{
    NONE = 0,
    BET,
    STARTUP,
    STOPDOWN1,
    STOPDOWN2,
    STOPDOWN3,
    BALANCE,
    SET = NONE,
    AWARD = NONE
}
