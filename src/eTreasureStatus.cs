/// <summary>
/// Thirteen distinct values, from NONE at 0 to END at 12; CLOSE is an alias of NONE at zero.
/// </summary>
public enum eTreasureStatus
{
    NONE = 0,
    BET,
    STARTUP,
    STARTUPSTEP1,
    STARTUPSTEP2,
    STARTUPSTEP3,
    STARTUPSTEP4,
    STOPDOWN,
    STOPDOWN2,
    CHANGEMODE,
    BALANCE,
    CHALLENGE,
    END,
    CLOSE = NONE
}
