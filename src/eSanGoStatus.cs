/// <summary>
/// Eight sequential values, with NONE explicitly zero, up to BONUS2AUTOSTART at seven.
/// </summary>
public enum eSanGoStatus
{
    NONE = 0,
    IDLE,
    BET,
    STARTUP,
    BALANCE,
    END,
    BONUS2IDLE,
    BONUS2AUTOSTART
}
