/// <summary>
/// Nineteen sequential values, with NONE explicitly zero and PLAYERID one, up to KEEPER5 at
/// eighteen.
/// </summary>
public enum ePerson
{
    NONE = 0,
    PLAYERID,
    LV,
    DIAMOND,
    MONEY,
    MONTH,
    MONTH_B,
    POINT,
    STOREPOINT,
    BETPOINT,
    WEEKMAXMONEY,
    WEEKINCOME,
    ONLINETIME,
    KEEPER_MASTER,
    KEEPER1,
    KEEPER2,
    KEEPER3,
    KEEPER4,
    KEEPER5
}
