/// <summary>
/// Main message numbers; passed to SendMessage without a cast, so bytes. The jumbo win slot
/// talks on group 14 (Rcv_014_104 to Rcv_014_117).
/// </summary>
public static class eProgram
{
    public const byte GameJumboWinSlot = 14;
}
