/// <summary>
/// Sub numbers of the jumbo win slot requests; the replies come back on the same numbers.
/// </summary>
public enum JumboWinSlotmsg
{
    GameJumboWinSlotSndOut = 104,
    GameJumboWinSlotSndStartup = 105,
    GameJumboWinSlotSndStopdown = 106,
    GameJumboWinSlotSndChangeCoin = 107,
    GameJumboWinSlotKeep = 109,
}
