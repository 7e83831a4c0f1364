/// <summary>
/// Visible only inside its assembly; six sequential values, from eResultNone at zero to
/// eResultSingleJump at five.
/// </summary>
internal enum eGameResultKind
{
    eResultNone,
    eResultDouble,
    eResultKeepOpen,
    eResuktDoubleJump,
    eResultSingle,
    eResultSingleJump
}
