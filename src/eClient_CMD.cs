/// <summary>
/// Sub numbers of the JumboWin requests on group 14; no reply fixes MarkJumboWinRecord, numbered from 0.
/// </summary>
public enum eClient_CMD
{
    MarkJumboWinRecord = 0,
}
