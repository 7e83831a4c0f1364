/// <summary>
/// Main message numbers handed to SendMessage without a cast, so bytes; BaGa is the JumboWin slot's
/// group 14 (TUI_JumboWinSlot sends its own requests on 14 too).
/// </summary>
public static class eMainCmd
{
    public const byte BaGa = 14;
}
