/// <summary>
/// Six sequential values, with NONE explicitly zero, up to REPLAY at five.
/// </summary>
public enum eHorseRaceStatus
{
    NONE = 0,
    READY,
    BET,
    START,
    END,
    REPLAY

}
