/// <summary>
/// Fifteen sequential values, with NONE explicitly zero, up to FREEGAMEMUSIC at fourteen.
/// </summary>
public enum eJumboWinSound
{
    NONE = 0,
    BET,
    START,
    STOP,
    LINE,
    FREEGAME_SCATER,
    FREEGAME_BIGWIN,
    FREEGAME_END,
    SPECIAL_TOTAL,
    SPECIAL_SUPERMEGAWIN,
    PRIZEGET,
    EXPECT,
    FREEGAMEGET,
    NORMALGAMEMUSIC,
    FREEGAMEMUSIC

}
